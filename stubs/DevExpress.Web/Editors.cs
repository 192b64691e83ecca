// Stand-in for the DevExpress ASP.NET editors (DevExpress.Web), which no registry serves: the
// checkbox, button, label, spin edit, combo box, list box and drop-down edit that the hours-bank
// page uses, built on the standard Web Forms controls and rendering plain HTML.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web {
  public class ASPxCheckBox : CheckBox {
    /// <summary>
    /// A disabled box posts nothing, so its value is kept in view state.
    /// </summary>
    public override bool Checked {
      get { return (bool)(ViewState["Checked"] ?? false); }
      set { ViewState["Checked"] = value; }
    }

    protected override bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection) {
      if (!IsEnabled) {
        return false;
      }
      bool posted = postCollection[postDataKey] != null;
      if (posted == Checked) {
        return false;
      }
      Checked = posted;
      return true;
    }
  }

  public class ASPxButton : Button {
  }

  public class ASPxLabel : Label {
  }

  /// <summary>
  /// A number field: Value is the number shown, or null when the field is empty.
  /// </summary>
  public class ASPxSpinEdit : TextBox {
    public ASPxSpinEdit() {
      TextChanged += (sender, e) => ValueChanged?.Invoke(this, e);
    }

    public event EventHandler ValueChanged;

    public override string Text {
      get { return (string)ViewState["Text"] ?? ""; }
      set { ViewState["Text"] = value; }
    }

    [TypeConverter(typeof(StringConverter))]
    public object Value {
      get { return string.IsNullOrEmpty(Text) ? null : (object)decimal.Parse(Text, CultureInfo.InvariantCulture); }
      set { Text = Convert.ToString(value, CultureInfo.InvariantCulture); }
    }
  }

  /// <summary>
  /// A drop-down list that starts with nothing chosen. Text is the chosen item's text.
  /// </summary>
  public class ASPxComboBox : DropDownList {
    public string ValueField { get { return DataValueField; } set { DataValueField = value; } }

    public string TextField { get { return DataTextField; } set { DataTextField = value; } }

    public override int SelectedIndex {
      get {
        for (int index = 0; index < Items.Count; index++) {
          if (Items[index].Selected) {
            return index;
          }
        }
        return -1;
      }
      set { base.SelectedIndex = value; }
    }

    public override string Text {
      get { return SelectedIndex < 0 ? "" : Items[SelectedIndex].Text; }
      set { base.Text = value; }
    }

    public override bool SupportsDisabledAttribute => true;

    /// <summary>
    /// The chosen item stays chosen when the items are bound again.
    /// </summary>
    protected override void PerformDataBinding(IEnumerable dataSource) {
      string chosen = SelectedIndex < 0 ? null : SelectedValue;
      base.PerformDataBinding(dataSource);
      if (chosen != null) {
        SelectedIndex = Items.IndexOf(Items.FindByValue(chosen));
      }
    }

    protected override void RenderContents(HtmlTextWriter writer) {
      if (SelectedIndex < 0) {
        writer.Write("<option selected=\"selected\" value=\"\"></option>");
      }
      base.RenderContents(writer);
    }
  }

  /// <summary>
  /// The item of a list box's selection.
  /// </summary>
  public class ListEditItem {
    public ListEditItem(string text, object value) {
      Text = text;
      Value = value;
    }

    public string Text { get; }

    public object Value { get; }
  }

  /// <summary>
  /// A list box in which several items can be selected.
  /// </summary>
  public class ASPxListBox : ListBox {
    public ASPxListBox() { SelectionMode = ListSelectionMode.Multiple; }

    public string ValueField { get { return DataValueField; } set { DataValueField = value; } }

    public string TextField { get { return DataTextField; } set { DataTextField = value; } }

    public override bool SupportsDisabledAttribute => true;

    public List<ListEditItem> SelectedItems {
      get { return Items.Cast<ListItem>().Where(item => item.Selected).Select(item => new ListEditItem(item.Text, item.Value)).ToList(); }
    }

    public void SelectAll() {
      foreach (ListItem item in Items) {
        item.Selected = true;
      }
    }
  }

  /// <summary>
  /// A text box with the controls of its DropDownWindowTemplate below it.
  /// </summary>
  [ParseChildren(true), PersistChildren(false)]
  public class ASPxDropDownEdit : WebControl, INamingContainer {
    public ASPxDropDownEdit() : base(HtmlTextWriterTag.Div) { }

    [PersistenceMode(PersistenceMode.InnerProperty), TemplateInstance(TemplateInstance.Single), TemplateContainer(typeof(ASPxDropDownEdit))]
    public ITemplate DropDownWindowTemplate { get; set; }

    public string Text {
      get { return (string)ViewState["Text"] ?? ""; }
      set { ViewState["Text"] = value; }
    }

    protected override void OnInit(EventArgs e) {
      DropDownWindowTemplate?.InstantiateIn(this);
      base.OnInit(e);
    }

    protected override void RenderContents(HtmlTextWriter writer) {
      writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
      writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "readonly");
      if (!IsEnabled) {
        writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
      }
      writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
      writer.RenderBeginTag(HtmlTextWriterTag.Input);
      writer.RenderEndTag();
      writer.RenderBeginTag(HtmlTextWriterTag.Div);
      base.RenderContents(writer);
      writer.RenderEndTag();
    }
  }
}

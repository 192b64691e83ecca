// Stand-in for the DevExpress ASP.NET grid (DevExpress.Web.ASPxGridView), which no registry serves:
// a plain HTML table of the bound rows with a tick box per row, whose ticked keys come back on
// postback.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web {
  /// <summary>
  /// A grid column showing one field under a caption.
  /// </summary>
  public class GridViewDataTextColumn {
    public string FieldName { get; set; }

    public string Caption { get; set; }
  }

  [ParseChildren(true), PersistChildren(false)]
  public class ASPxGridView : WebControl, IPostBackDataHandler {
    private string[] _selectedKeys = new string[0];
    private DataView _rows;

    public ASPxGridView() : base(HtmlTextWriterTag.Table) { }

    [PersistenceMode(PersistenceMode.InnerProperty)]
    public List<GridViewDataTextColumn> Columns { get; } = new List<GridViewDataTextColumn>();

    public object DataSource { get; set; }

    public string KeyFieldName { get; set; }

    public override void DataBind() {
      base.DataBind();
      _rows = DataSource is DataTable table ? table.DefaultView : DataSource as DataView;
    }

    /// <summary>
    /// The values of the field in the rows ticked by the user, looked up in the rows bound now.
    /// </summary>
    public List<object> GetSelectedFieldValues(string fieldName) {
      if (_rows == null) {
        return new List<object>();
      }
      return _rows.Cast<DataRowView>().Where(row => _selectedKeys.Contains(row[KeyFieldName].ToString())).Select(row => row[fieldName]).ToList();
    }

    public bool LoadPostData(string postDataKey, NameValueCollection postCollection) {
      _selectedKeys = (postCollection[postDataKey] ?? "").Split(',');
      return false;
    }

    public void RaisePostDataChangedEvent() { }

    protected override void RenderContents(HtmlTextWriter writer) {
      writer.RenderBeginTag(HtmlTextWriterTag.Tr);
      writer.RenderBeginTag(HtmlTextWriterTag.Th);
      writer.RenderEndTag();
      foreach (GridViewDataTextColumn column in Columns) {
        writer.RenderBeginTag(HtmlTextWriterTag.Th);
        writer.WriteEncodedText(column.Caption ?? column.FieldName);
        writer.RenderEndTag();
      }
      writer.RenderEndTag();
      foreach (DataRowView row in _rows?.Cast<DataRowView>() ?? Enumerable.Empty<DataRowView>()) {
        writer.RenderBeginTag(HtmlTextWriterTag.Tr);
        writer.RenderBeginTag(HtmlTextWriterTag.Td);
        writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
        writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
        writer.AddAttribute(HtmlTextWriterAttribute.Value, row[KeyFieldName].ToString());
        writer.RenderBeginTag(HtmlTextWriterTag.Input);
        writer.RenderEndTag();
        writer.RenderEndTag();
        foreach (GridViewDataTextColumn column in Columns) {
          writer.RenderBeginTag(HtmlTextWriterTag.Td);
          writer.WriteEncodedText(row[column.FieldName].ToString());
          writer.RenderEndTag();
        }
        writer.RenderEndTag();
      }
    }
  }
}

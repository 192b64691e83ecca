namespace time.track.logic {
  public class Core {
    private readonly Logic _logic;

    public Core(Logic logic) { _logic = logic; }

    /// <summary>
    /// Records one system-audit entry with its description in Portuguese, English, French and Spanish.
    /// </summary>
    public void addSystemAudit(string idAudit, string pt, string en, string fr, string es, string idUser, string source) {
      _logic.DbMethods.AddSystemAudit(idAudit, pt, en, fr, es, idUser, source);
    }
  }
}

/*
 * Holds one record of fourteen independent string values, each stored in a private field and
 * exposed through a get/set property that returns or replaces it unchanged, with no other logic.
 */
namespace ChemistryToolBoxForAddIn3
{
 /// <summary>
 /// Nothing is set by a constructor, so every property reads null until assigned, and any value,
 /// including null or empty, is accepted.
 /// </summary>
 public class sqldata
 {
  private string fileName;
  public string FileName
  {
    get
    {
     return fileName;
    }
    set
    {
     fileName = value;
    }
  }
  private string fileFullName;
  /// <summary>
  /// Kept apart from FileName: setting either one leaves the other as it was, so callers must keep
  /// the two consistent themselves.
  /// </summary>
  public string FileFullName
  {
    get
    {
     return fileFullName;
    }
    set
    {
     fileFullName = value;
    }
  }
  private string questionType;
  public string QuestionType
  {
    get
    {
     return questionType;
    }
    set
    {
     questionType = value;
    }
  }
  private string knowledgePoint;
  public string KnowledgePoint
  {
    get
    {
     return knowledgePoint;
    }
    set
    {
     knowledgePoint = value;
    }
  }
  private string bookMark;
  public string BookMark
  {
    get
    {
     return bookMark;
    }
    set
    {
     bookMark = value;
    }
  }
  private string bookMarkDaAn;
  public string BookMarkDaAn
  {
    get
    {
     return bookMarkDaAn;
    }
    set
    {
     bookMarkDaAn = value;
    }
  }
  /// <summary>
  /// Stored as text rather than a number, so it is never parsed, range-checked or compared
  /// numerically here.
  /// </summary>
  private string year;
  public string Year
  {
    get
    {
     return year;
    }
    set
    {
     year = value;
    }
  }
  private string quXian;
  public string QuXian
  {
    get
    {
     return quXian;
    }
    set
    {
     quXian = value;
    }
  }
  private string nianJi;
  public string NianJi
  {
    get
    {
     return nianJi;
    }
    set
    {
     nianJi = value;
    }
  }
  private string semester;
  public string Semester
  {
    get
    {
     return semester;
    }
    set
    {
     semester = value;
    }
  }
  private string xueDuan;
  public string XueDuan
  {
    get
    {
     return xueDuan;
    }
    set
    {
     xueDuan = value;
    }
  }
  private string book;
  public string Book
  {
    get
    {
     return book;
    }
    set
    {
     book = value;
    }
  }
  private string zhang;
  public string Zhang
  {
    get
    {
     return zhang;
    }
    set
    {
     zhang = value;
    }
  }
  /// <summary>
  /// The last field follows the same pattern, with a plain assignment and no validation.
  /// </summary>
  private string section;
  public string Section
  {
    get
    {
     return section;
    }
    set
    {
     section = value;
    }
  }
 }
}

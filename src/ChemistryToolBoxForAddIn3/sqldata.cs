namespace ChemistryToolBoxForAddIn3
{
 using System.Runtime.CompilerServices;
 using System.Runtime;
 using Microsoft.Win32.SafeHandles;
 using System.Data.SQLite;
 using System.Security.Cryptography.X509Certificates;
 using System.Resources;
 /// <summary>
 /// Plain mutable holder for one question's details. Every field is a string that stays null until
 /// set, and no setter checks or trims its value, so callers must handle null or empty fields.
 /// </summary>
 public class sqldata
 {
  private string fileName;
  /// <summary>
  /// FileName and FileFullName are set separately, and nothing here keeps the two in step.
  /// </summary>
  public string FileName
  {
    // NoInlining keeps each accessor a separate call frame for the JIT, so accessors show up in
    // stack traces and profilers. It does not change the stored value.
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
     // Copying to a local before returning behaves the same as returning the field directly.
     string current = fileName;
     
     return current;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
     string newValue = value;
     fileName = newValue;
    }
  }
  private string fileFullName;
  public string FileFullName
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
     string current = fileFullName;
     return current;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
     string newValue = value;
     fileFullName = newValue;
    }
  }
  private string questionType;
  public string QuestionType
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
     string current = questionType;
     return current;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
     string newValue = value;
     questionType = newValue;
    }
  }
  private string knowledgePoint;
  public string KnowledgePoint
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
     string current = knowledgePoint;
     return current;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
     string newValue = value;
     knowledgePoint = newValue;
    }
  }
  private string bookMark;
  public string BookMark
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
     string current = bookMark;
     return current;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
     string newValue = value;
     bookMark = newValue;
    }
  }
  private string bookMarkDaAn;
  /// <summary>
  /// Stored separately from BookMark; neither setter reads or changes the other.
  /// </summary>
  public string BookMarkDaAn
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
     string current = bookMarkDaAn;
     return current;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
     string newValue = value;
     bookMarkDaAn = newValue;
    }
  }
  private string year;
  /// <summary>
  /// Year is kept as text with no range or format check, so any string is accepted.
  /// </summary>
  public string Year
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
     string current = year;
     return current;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
     string newValue = value;
     this.year = newValue;
    }
  }
  private string quXian;
  public string QuXian
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
     string current = quXian;
     return current;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
     string newValue = value;
     quXian = newValue;
    }
  }
  private string nianJi;
  public string NianJi
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
     string current = nianJi;
     return current;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
     string newValue = value;
     nianJi = newValue;
    }
  }
  private string semester;
  public string Semester
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
     string current = semester;
     return current;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
     string newValue = value;
     semester = newValue;
    }
  }
  private string xueDuan;
  public string XueDuan
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
     string current = xueDuan;
     return current;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
     string newValue = value;
     xueDuan = newValue;
    }
  }
  private string book;
  public string Book
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
     string current = book;
     return current;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
     string newValue = value;
     book = newValue;
    }
  }
  private string zhang;
  /// <summary>
  /// Zhang and Section are independent fields; no check ties a section to its chapter.
  /// </summary>
  public string Zhang
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
     string current = zhang;
     return current;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
     string newValue = value;
     zhang = newValue;
    }
  }
  private string section;
  public string Section
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
     string current = section;
     return current;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set
    {
     string newValue = value;
     section = newValue;
    }
  }
 }
}

// Does Word's part for the add-in, and no more: an Application with one open document and its
// window, the add-in created on it and started, and the ribbon's Load raised as Word raises it.
using System;
using System.IO;
using AppInfrastructure;
using ChemistryToolBoxForAddIn3;
using Word = Microsoft.Office.Interop.Word;

namespace WordHost
{
    internal static class Program
    {
        private static int Main()
        {
            Word.Application application = new Word.Application();
            object fileName = Path.Combine(Environment.CurrentDirectory, "试卷.docx");
            object missing = Type.Missing;
            application.Documents.Open(ref fileName, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
            new ThisAddIn(application).Startup();
            try
            {
                AddInHost.Ribbons.Ribbon_ToolBox.RaiseLoad();
            }
            catch (Exception e)
            {
                for (Exception cause = e; cause != null; cause = cause.InnerException)
                {
                    Console.WriteLine(cause.GetType() + ": " + cause.Message);
                }
                return 1;
            }
            Console.WriteLine("The add-in loaded.");
            return 0;
        }
    }
}

using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Word;
using Word = Microsoft.Office.Interop.Word;

namespace ChemistryToolBoxForAddIn3
{
    /// <summary>
    /// The add-in as the host loads it: Word creates it with its Application and then runs Startup.
    /// </summary>
    public class ThisAddIn
    {
        public Word.Application Application;

        public CustomTaskPaneCollection CustomTaskPanes;

        public ThisAddIn(Word.Application application)
        {
            Application = application;
        }

        /// <summary>
        /// Creates the task-pane collection and the ribbon, and puts the ribbon in AddInHost's
        /// collection, as the Office runtime does. Word raises the ribbon's Load afterwards.
        /// </summary>
        public void Startup()
        {
            CustomTaskPanes = new CustomTaskPaneCollection();
            AppInfrastructure.AddInHost.ThisAddIn = this;
            AppInfrastructure.AddInHost.Ribbons.Ribbon_ToolBox = new Ribbon_ToolBox(new ApplicationFactory().GetRibbonFactory());
        }
    }
}

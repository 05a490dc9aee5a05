// Stand-in for the Office add-in runtime (Microsoft.Office.Tools, .Ribbon and .Word), which runs
// inside Office and is not on these machines. It holds only the members the add-in calls: task panes
// and ribbon controls keep their settings in memory, nothing is drawn, and RaiseLoad is what Word
// does when the ribbon loads.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Tools
{
    public class CustomTaskPaneCollection
    {
        /// <summary>
        /// This stub ignores the title and window and keeps no pane in the collection, unlike the
        /// Office runtime, where the pane shows the title, belongs to the given document window and
        /// is held by the collection.
        /// </summary>
        public CustomTaskPane Add(UserControl control, string title, object window)
        {
            return new CustomTaskPane(control);
        }
    }

    public class CustomTaskPane
    {
        private bool visible;

        internal CustomTaskPane(UserControl control)
        {
            Control = control;
        }

        public UserControl Control { get; private set; }

        public int Width { get; set; }

        public MsoCTPDockPosition DockPosition { get; set; }

        public event EventHandler VisibleChanged;

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value)
                {
                    return;
                }
                visible = value;
                if (VisibleChanged != null)
                {
                    VisibleChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}

namespace Microsoft.Office.Tools.Word
{
    public class ApplicationFactory
    {
        public RibbonFactory GetRibbonFactory()
        {
            return new RibbonFactory();
        }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public class RibbonUIEventArgs : EventArgs
    {
    }

    public class RibbonControlEventArgs : EventArgs
    {
    }

    public class RibbonFactory
    {
        public RibbonTab CreateRibbonTab()
        {
            return new RibbonTab();
        }

        public RibbonGroup CreateRibbonGroup()
        {
            return new RibbonGroup();
        }

        public RibbonToggleButton CreateRibbonToggleButton()
        {
            return new RibbonToggleButton();
        }

        public RibbonSeparator CreateRibbonSeparator()
        {
            return new RibbonSeparator();
        }

        public RibbonLabel CreateRibbonLabel()
        {
            return new RibbonLabel();
        }
    }

    /// <summary>
    /// Nothing is drawn, so the layout calls have nothing to do.
    /// </summary>
    public abstract class RibbonComponent : Component
    {
        public string Name { get; set; }

        public void SuspendLayout()
        {
        }

        public void ResumeLayout(bool performLayout)
        {
        }

        public void PerformLayout()
        {
        }
    }

    public abstract class RibbonBase : RibbonComponent
    {
        protected RibbonBase(RibbonFactory factory)
        {
            Factory = factory;
            Tabs = new List<RibbonTab>();
        }

        public RibbonFactory Factory { get; private set; }

        public IList<RibbonTab> Tabs { get; private set; }

        public string RibbonType { get; set; }

        public event RibbonUIEventHandler Load;

        /// <summary>
        /// What Word does when the ribbon loads.
        /// </summary>
        public void RaiseLoad()
        {
            if (Load != null)
            {
                Load(this, new RibbonUIEventArgs());
            }
        }
    }

    public class RibbonTab : RibbonComponent
    {
        internal RibbonTab()
        {
            Groups = new List<RibbonGroup>();
        }

        public string Label { get; set; }

        public IList<RibbonGroup> Groups { get; private set; }
    }

    public class RibbonGroup : RibbonComponent
    {
        internal RibbonGroup()
        {
            Items = new List<RibbonComponent>();
        }

        public string Label { get; set; }

        public IList<RibbonComponent> Items { get; private set; }
    }

    public class RibbonToggleButton : RibbonComponent
    {
        internal RibbonToggleButton()
        {
        }

        public string Label { get; set; }

        public Image Image { get; set; }

        public bool ShowImage { get; set; }

        public RibbonControlSize ControlSize { get; set; }

        public bool Checked { get; set; }

        /// <summary>
        /// Nothing in this stub raises Click or changes Checked, unlike Office, which does both
        /// when the user clicks the toggle button.
        /// </summary>
        public event RibbonControlEventHandler Click;
    }

    public class RibbonSeparator : RibbonComponent
    {
        internal RibbonSeparator()
        {
        }
    }

    public class RibbonLabel : RibbonComponent
    {
        internal RibbonLabel()
        {
        }

        public string Label { get; set; }
    }
}

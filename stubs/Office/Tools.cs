// Stand-in for the VSTO runtime the add-in is written against (Microsoft.Office.Core,
// Microsoft.Office.Tools, its Excel factory and Ribbon): a plain model with only the members the
// add-in calls. The host (ExcelHost) plays the VSTO runtime: it raises the add-in's Startup and
// Shutdown and the ribbon's Load and Close, and shows the ribbon controls and the task panes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Office.Core
{
    public enum RibbonControlSize { RibbonControlSizeRegular, RibbonControlSizeLarge }
}

namespace Microsoft.Office.Tools
{
    public class CustomTaskPane
    {
        private bool _visible;

        public UserControl Control { get; private set; }
        public string Title { get; private set; }
        public object Window { get; private set; }
        public event EventHandler VisibleChanged;

        internal CustomTaskPane(UserControl control, string title, object window)
        {
            Control = control;
            Title = title;
            Window = window;
        }

        /// <summary>
        /// Setting Visible here only stores the flag and raises VisibleChanged when the value
        /// changes, and the pane appears only when the host's window next syncs; in VSTO the setter
        /// shows or hides the pane in Excel at once.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible == value) return;
                _visible = value;
                if (VisibleChanged != null) VisibleChanged(this, EventArgs.Empty);
            }
        }
    }

    public class CustomTaskPaneCollection : List<CustomTaskPane>
    {
        public CustomTaskPane Add(UserControl control, string title, object window)
        {
            CustomTaskPane pane = new CustomTaskPane(control, title, window);
            Add(pane);
            return pane;
        }
    }

    /// <summary>
    /// What the VSTO runtime gives an add-in: its task panes, and Startup and Shutdown, which the
    /// host raises.
    /// </summary>
    public abstract class AddInBase
    {
        public CustomTaskPaneCollection CustomTaskPanes { get; private set; } = new CustomTaskPaneCollection();
        public event EventHandler Startup;
        public event EventHandler Shutdown;

        public abstract Ribbon.RibbonBase[] CreateRibbonObjects();

        public void RaiseStartup()
        {
            if (Startup != null) Startup(this, EventArgs.Empty);
        }

        public void RaiseShutdown()
        {
            if (Shutdown != null) Shutdown(this, EventArgs.Empty);
        }
    }
}

namespace Microsoft.Office.Tools.Excel
{
    public class ApplicationFactory
    {
        private readonly Ribbon.RibbonFactory _ribbonFactory = new Ribbon.RibbonFactory();
        public Ribbon.RibbonFactory GetRibbonFactory() { return _ribbonFactory; }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public enum RibbonControlIdType { Custom, Office }

    public class RibbonControlEventArgs : EventArgs { }
    public class RibbonUIEventArgs : EventArgs { }
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);
    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    /// <summary>
    /// Makes the ribbon's controls and keeps every ribbon made with it.
    /// </summary>
    public class RibbonFactory
    {
        internal readonly List<RibbonBase> Ribbons = new List<RibbonBase>();
        public RibbonTab CreateRibbonTab() { return new RibbonTab(); }
        public RibbonGroup CreateRibbonGroup() { return new RibbonGroup(); }
        public RibbonButton CreateRibbonButton() { return new RibbonButton(); }
        public RibbonToggleButton CreateRibbonToggleButton() { return new RibbonToggleButton(); }
        public RibbonLabel CreateRibbonLabel() { return new RibbonLabel(); }
    }

    public class RibbonComponent
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public bool Visible { get; set; } = true;
        /// <summary>
        /// These three layout calls do nothing in this stub, unlike VSTO, where they hold back and
        /// then apply the layout of the ribbon's controls.
        /// </summary>
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void PerformLayout() { }
    }

    public class RibbonControlId
    {
        public RibbonControlIdType ControlIdType { get; set; }
    }

    public class RibbonTab : RibbonComponent
    {
        public RibbonControlId ControlId { get; private set; } = new RibbonControlId();
        public List<RibbonGroup> Groups { get; private set; } = new List<RibbonGroup>();
    }

    public class RibbonGroup : RibbonComponent
    {
        public List<RibbonControl> Items { get; private set; } = new List<RibbonControl>();
    }

    public class RibbonControl : RibbonComponent
    {
        public bool Enabled { get; set; } = true;
    }

    public class RibbonLabel : RibbonControl { }

    public class RibbonButton : RibbonControl
    {
        public Core.RibbonControlSize ControlSize { get; set; }
        public Image Image { get; set; }
        public bool ShowImage { get; set; }
        public event RibbonControlEventHandler Click;

        /// <summary>
        /// The user clicks the control.
        /// </summary>
        public virtual void PerformClick()
        {
            if (Click != null) Click(this, new RibbonControlEventArgs());
        }
    }

    public class RibbonToggleButton : RibbonButton
    {
        public bool Checked { get; set; }

        public override void PerformClick()
        {
            Checked = !Checked;
            base.PerformClick();
        }
    }

    public class RibbonBase : IDisposable
    {
        public RibbonFactory Factory { get; private set; }
        public string Name { get; set; }
        public string RibbonType { get; set; }
        public List<RibbonTab> Tabs { get; private set; } = new List<RibbonTab>();
        public event RibbonUIEventHandler Load;
        public event EventHandler Close;

        public RibbonBase(RibbonFactory factory)
        {
            Factory = factory;
            factory.Ribbons.Add(this);
        }

        public void RaiseLoad()
        {
            if (Load != null) Load(this, new RibbonUIEventArgs());
        }

        public void RaiseClose()
        {
            if (Close != null) Close(this, EventArgs.Empty);
        }

        public void Dispose() { Dispose(true); }
        protected virtual void Dispose(bool disposing) { }
    }

    /// <summary>
    /// The ribbons of an add-in, by their class.
    /// </summary>
    public class RibbonCollectionBase
    {
        private readonly RibbonFactory _factory;
        public RibbonCollectionBase(RibbonFactory factory) { _factory = factory; }
        public T GetRibbon<T>() where T : RibbonBase { return _factory.Ribbons.OfType<T>().FirstOrDefault(); }
    }
}

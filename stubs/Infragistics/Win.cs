// Stand-in for the Infragistics WinForms controls that CustomControls uses (Infragistics.Win and
// its grid and tree), a small working replacement built on DataGridView and TreeView: called
// members only. Appearance-only settings are accepted and kept but not drawn.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    public enum UIElementBorderStyle { Default, None, Dotted, Dashed, Solid, Inset, Raised }
    public enum GradientStyle { Default, None, Vertical, Horizontal }
    public enum GradientAlignment { Default, Element, Client, Form, Container }
    public enum TextTrimming { Default, None, Character, EllipsisCharacter }
    public enum HeaderStyle { Default, Standard, WindowsXPCommand }

    public class FontData
    {
        public float SizeInPoints { get; set; }
    }

    public class Appearance
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public string TextHAlignAsString { get; set; }
        public FontData FontData { get; private set; }

        public Appearance()
        {
            FontData = new FontData();
        }
    }

    public class ValueListItem
    {
        public object DataValue { get; private set; }
        public string DisplayText { get; private set; }

        public ValueListItem(object dataValue, string displayText)
        {
            DataValue = dataValue;
            DisplayText = displayText;
        }
    }

    public class ValueListItemsCollection : List<ValueListItem>
    {
        public ValueListItem Add(object dataValue, string displayText)
        {
            ValueListItem item = new ValueListItem(dataValue, displayText);
            Add(item);
            return item;
        }
    }

    /// <summary>
    /// Data values and the text shown for them in a grid column.
    /// </summary>
    public class ValueList
    {
        public ValueListItemsCollection ValueListItems { get; private set; }

        public ValueList()
        {
            ValueListItems = new ValueListItemsCollection();
        }

        internal string DisplayTextOf(object value)
        {
            foreach (ValueListItem item in ValueListItems)
            {
                if (object.Equals(item.DataValue, value) || (item.DataValue != null && value != null && item.DataValue.ToString() == value.ToString()))
                {
                    return item.DisplayText;
                }
            }
            return null;
        }

        internal object DataValueOf(string text)
        {
            foreach (ValueListItem item in ValueListItems)
            {
                if (item.DisplayText == text) return item.DataValue;
            }
            return text;
        }
    }

    /// <summary>
    /// A place on a grid: ElementFromPoint finds what lies under a point, GetContext gives the
    /// cell there.
    /// </summary>
    public class UIElement
    {
        private readonly Func<Point, object> _hitTest;
        private readonly object _context;

        internal UIElement(Func<Point, object> hitTest, object context)
        {
            _hitTest = hitTest;
            _context = context;
        }

        public UIElement ElementFromPoint(Point point)
        {
            return new UIElement(_hitTest, _hitTest(point));
        }

        public object GetContext(Type type)
        {
            return _context != null && type.IsInstanceOfType(_context) ? _context : null;
        }
    }

    /// <summary>
    /// The editor of a cell: its value is the text being typed while the cell is in edit mode.
    /// </summary>
    public class EmbeddableEditorBase
    {
        private readonly UltraWinGrid.UltraGridCell _cell;

        internal EmbeddableEditorBase(UltraWinGrid.UltraGridCell cell)
        {
            _cell = cell;
        }

        public object Value
        {
            get { return _cell.EditingControl != null ? _cell.EditingControl.Text : _cell.Value; }
            set
            {
                if (_cell.EditingControl != null) _cell.EditingControl.Text = Convert.ToString(value);
                else _cell.Value = value;
            }
        }
    }
}

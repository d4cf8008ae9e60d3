// Stand-in for DevExpress.Utils (and .Data, .Paint, .Localization, .Behaviors, .DragDrop): the
// enums, appearance and behaviour types that the project's forms set, and the drag and drop
// behaviour that the grid stand-in raises.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum ToolTipAnchor { Default, Object, Cursor }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    public class AppearanceObject
    {
        public TextOptions TextOptions { get; } = new TextOptions();
        public FontStyle FontStyleDelta { get; set; }
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; private set; }
    }

    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta) : base(buttons, clicks, x, y, delta)
        {
        }

        public bool Handled { get; set; }

        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            return e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }
    }
}

namespace DevExpress.Utils.Paint
{
    public static class TextRendererHelper
    {
        public static bool UseScriptAnalyse { get; set; }
    }
}

namespace DevExpress.Utils.Localization
{
    /// <summary>Gives the strings a control shows; the active one is set per control kind.</summary>
    public abstract class XtraLocalizer<T>
    {
        /// <summary>
        /// In this stub every string is the name of the enum member. DevExpress localizers return
        /// the caption text for the id instead.
        /// </summary>
        public virtual string GetLocalizedString(T id)
        {
            return id.ToString();
        }
    }
}

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public enum CustomSummaryProcess { Start, Calculate, Finalize }

    public class CustomSummaryEventArgs : EventArgs
    {
        public CustomSummaryProcess SummaryProcess { get; set; }
        public int RowHandle { get; set; }
        public object TotalValue { get; set; }
    }
}

namespace DevExpress.Utils.Behaviors
{
    public abstract class Behavior
    {
    }

    /// <summary>Keeps the behaviours attached to each view.</summary>
    public class BehaviorManager : Component, ISupportInitialize
    {
        readonly Dictionary<object, Behavior[]> attached = new Dictionary<object, Behavior[]>();

        public BehaviorManager(IContainer container)
        {
            container.Add(this);
        }

        public void SetBehaviors(object target, Behavior[] behaviors)
        {
            attached[target] = behaviors;
            var view = target as IBehaviorTarget;
            if (view != null) view.Attach(behaviors);
        }

        public T GetBehavior<T>(object target) where T : Behavior
        {
            Behavior[] behaviors;
            if (!attached.TryGetValue(target, out behaviors)) return null;
            foreach (Behavior b in behaviors)
                if (b is T) return (T)b;
            return null;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A control stand-in that takes part in behaviours (the grid view).</summary>
    public interface IBehaviorTarget
    {
        void Attach(Behavior[] behaviors);
    }
}

namespace DevExpress.Utils.DragDrop
{
    public enum DragDropActions { None, Copy, Move, Link, All }
    public enum InsertType { None, Before, After, AsChild }

    public class DragDropEvents : Component
    {
        public DragDropEvents(IContainer container)
        {
            container.Add(this);
        }
    }

    public class DragOverEventArgs : EventArgs
    {
        public object Source { get; set; }
        public object Target { get; set; }
        public object Data { get; set; }
        public Point Location { get; set; }
        public InsertType InsertType { get; set; }
        public object InsertIndicatorLocation { get; set; }
        public DragDropActions Action { get; set; }
    }

    public class DragDropEventArgs : EventArgs
    {
        public object Source { get; set; }
        public object Target { get; set; }
        public object Data { get; set; }
        public InsertType InsertType { get; set; }
        public DragDropActions Action { get; set; }

        public T GetData<T>()
        {
            return (T)Data;
        }
    }

    public delegate void DragOverEventHandler(object sender, DragOverEventArgs e);
    public delegate void DragDropEventHandler(object sender, DragDropEventArgs e);

    /// <summary>Lets rows be dragged within a view; the view raises these events.</summary>
    public class DragDropBehavior : DevExpress.Utils.Behaviors.Behavior
    {
        public bool AllowDrag { get; private set; }
        public bool AllowDrop { get; private set; }
        public event DragOverEventHandler DragOver;
        public event DragDropEventHandler DragDrop;

        /// <summary>
        /// This stub keeps only allowDrag and allowDrop. sourceType, allowReorder, allowCopy and
        /// events are ignored, while DevExpress uses them to set up the behaviour.
        /// </summary>
        public static DragDropBehavior Create(Type sourceType, bool allowDrag, bool allowDrop, bool allowReorder, bool allowCopy, DragDropEvents events)
        {
            return new DragDropBehavior { AllowDrag = allowDrag, AllowDrop = allowDrop };
        }

        public void RaiseDragOver(DragOverEventArgs e)
        {
            if (DragOver != null) DragOver(this, e);
        }

        public void RaiseDragDrop(DragDropEventArgs e)
        {
            if (DragDrop != null) DragDrop(this, e);
        }
    }
}

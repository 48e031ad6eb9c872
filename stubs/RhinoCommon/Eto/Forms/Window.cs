// Stand-in for Eto.Forms' Window, Dialog and Form (not the real library): showing one runs it on the stand-in command line.
using System;
using Eto.Drawing;

namespace Eto.Forms
{
    public enum DialogResult { Ok = 1, Cancel = 2 }

    public abstract class Window : Panel
    {
        public string Title { get; set; } = "";
        public Size ClientSize { get => Size; set => Size = value; }
        public Point Location { get; set; }
        public Size MinimumSize { get; set; }
        public bool Resizable { get; set; }
        public bool Topmost { get; set; }
        internal bool IsOpen;

        public event EventHandler<EventArgs> LoadComplete, Shown, Closed;

        internal void Opened()
        {
            IsOpen = true;
            LoadComplete?.Invoke(this, EventArgs.Empty);
            Shown?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Close()
        {
            if (!IsOpen) return;
            IsOpen = false;
            Closed?.Invoke(this, EventArgs.Empty);
        }

        internal virtual Button Default => null;
        internal virtual Button Abortion => null;
    }

    public class Dialog : Window
    {
        public Button DefaultButton { get; set; }
        public Button AbortButton { get; set; }
        internal override Button Default => DefaultButton;
        internal override Button Abortion => AbortButton;

        public void ShowModal(Control owner) => DialogDriver.Run(this);
    }

    /// <summary>Closing it without a result (Esc, or its own Close()) leaves Result as it was: default(T) unless the dialog set it.</summary>
    public class Dialog<T> : Dialog
    {
        public T Result { get; set; }

        public new T ShowModal() { DialogDriver.Run(this); return Result; }
        public new T ShowModal(Control owner) => ShowModal();

        public void Close(T result)
        {
            Result = result;
            Close();
        }
    }

    public class Form : Window
    {
    }
}

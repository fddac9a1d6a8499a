using System;

namespace CoordinatorLayout.XamarinForms
{
    /// <summary>
    /// Progress of the top view's expansion, from 0 (collapsed) to 1 (fully expanded).
    /// </summary>
    public class ExpansionEventArgs : EventArgs
    {
        public ExpansionEventArgs(double progress)
        {
            Progress = progress;
        }

        public double Progress { get; }
    }

    /// <summary>
    /// Progress of the bottom view's scroll over the collapsing range, from 0 to 1.
    /// </summary>
    public class ScrollEventArgs : EventArgs
    {
        public ScrollEventArgs(double progress)
        {
            Progress = progress;
        }

        public double Progress { get; }
    }
}

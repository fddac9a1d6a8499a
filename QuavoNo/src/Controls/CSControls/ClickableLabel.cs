/*
 * Attaches one tap recognizer at construction. Each tap searches the label's current Text afresh,
 * so later text changes are picked up, and the launch is started without being awaited.
 */
using System;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace QuavoNo.Controls.CSControls
{
    /// <summary>
    /// Label whose first web link in the text opens in the browser when tapped.
    /// </summary>
    public class ClickableLabel : Label
    {
        private static readonly Regex Link = new Regex(@"(https?://|www\.)\S+", RegexOptions.IgnoreCase);

        public ClickableLabel()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) =>
            {
                var match = Link.Match(Text ?? string.Empty);
                if (!match.Success)
                    return;
                var url = match.Value.StartsWith("www.", StringComparison.OrdinalIgnoreCase) ? "http://" + match.Value : match.Value;
                _ = Xamarin.Essentials.Launcher.TryOpenAsync(url);
            };
            GestureRecognizers.Add(tap);
        }
    }
}

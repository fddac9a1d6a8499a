// Stands in for the phone: starts the app on the host platform (HostPlatform.cs) against the server
// stand-in and shows the top page (or the top popup) as numbered text lines. Commands on standard
// input: tap N, type N text, back, push {json}, quit.
// Usage: QuavoNo.Host [server-url] [--push {json}]
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using QuavoNo;
using QuavoNo.Helpers;
using Rg.Plugins.Popup.Services;
using Sharpnado.Tabs;
using Shiny;
using Shiny.Push;
using Xamarin.Forms;

namespace QuavoNo.Host
{
    public static class Program
    {
        private static readonly List<(Element Element, Action Tap)> Lines = new List<(Element, Action)>();

        public static void Main(string[] args)
        {
            var pushIndex = Array.IndexOf(args, "--push");
            Helper.ServerUrl = args.FirstOrDefault(a => a.StartsWith("http")) ?? Helper.ServerUrl ?? "http://127.0.0.1:5080";
            Console.WriteLine($"server: {Helper.ServerUrl}");

            StartApp();
            if (pushIndex >= 0 && pushIndex + 1 < args.Length)
                Push(args[pushIndex + 1]);
            Show();

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var parts = line.Trim().Split(' ', 3);
                try
                {
                    switch (parts[0])
                    {
                        case "quit": return;
                        case "back": HostPlatform.Run(Back); break;
                        case "push": Push(line.Trim().Substring(4)); break;
                        case "tap": HostPlatform.Run(() => Lines[int.Parse(parts[1]) - 1].Tap?.Invoke()); break;
                        case "type": HostPlatform.Run(() => Type(Lines[int.Parse(parts[1]) - 1].Element, parts.Length > 2 ? parts[2] : "")); break;
                        default: Console.WriteLine("commands: tap N | type N text | back | push {json} | quit"); continue;
                    }
                }
                catch (ArgumentOutOfRangeException)
                {
                    Console.WriteLine($"! there is no line {parts.ElementAtOrDefault(1)}");
                }
                catch (Exception ex)
                {
                    Console.WriteLine("! " + ex.Message);
                }
                Show();
            }
        }

        /// <summary>Starts the app as the phone's platform code would: platform, Shiny, App, OnStart.</summary>
        public static Application StartApp()
        {
            HostPlatform.Start();
            HostDevices.Register();
            ShinyHost.Init(new Startup());
            var app = HostPlatform.Run(() => new App());
            HostPlatform.Run(app.SendStart);
            HostPlatform.WaitIdle();
            return app;
        }

        /// <summary>A push arrives and the user taps it.</summary>
        private static void Push(string json)
        {
            var data = JsonSerializer.Deserialize<Dictionary<string, string>>(json);
            PushManager.Receive(data).GetAwaiter().GetResult();
            HostPlatform.Run(() => { PushManager.Tap(data); });
        }

        private static void Show()
        {
            HostPlatform.WaitIdle();
            Console.WriteLine(HostPlatform.Run(Render));
            Console.Write("> ");
        }

        public static Page TopPage()
        {
            var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (popup != null)
                return popup;
            var page = Application.Current?.MainPage;
            page = page?.Navigation.ModalStack.LastOrDefault() ?? page;
            while (page is NavigationPage navigationPage)
                page = navigationPage.CurrentPage;
            return page;
        }

        /// <summary>The top page as text; each line the user can act on or read is numbered.</summary>
        public static string Render()
        {
            Lines.Clear();
            var page = TopPage();
            var sb = new StringBuilder($"=== {page?.GetType().Name} [{page?.BindingContext?.GetType().Name}] {page?.Title}\n");
            if (page != null)
                Walk(page, 0, sb);
            return sb.ToString();
        }

        private static void Add(StringBuilder sb, int depth, Element element, string text, Action tap)
        {
            Lines.Add((element, tap));
            sb.Append(new string(' ', depth * 2)).Append($"[{Lines.Count}] ").AppendLine(text);
        }

        private static void Walk(Element element, int depth, StringBuilder sb)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;

            var view = element as View;
            var taps = view?.GestureRecognizers.OfType<TapGestureRecognizer>().ToList() ?? new List<TapGestureRecognizer>();
            if (taps.Any())
            {
                // Each of the view's tap recognizers fires at once through SendTapped, whatever
                // its NumberOfTapsRequired, whereas on a phone a recognizer that needs two taps
                // ignores a single touch.
                Add(sb, depth, element, $"(tap) {Summary(element)}", () => taps.ForEach(t => t.SendTapped(view)));
                depth++;
            }

            switch (element)
            {
                case Label label:
                    var text = Text(label);
                    if (!string.IsNullOrWhiteSpace(text) && !taps.Any())
                        Add(sb, depth, label, $"Label: {text}", null);
                    return;
                case Image image when image.Source != null:
                    Add(sb, depth, image, "Image: " + (image.Source is UriImageSource uri ? uri.Uri.ToString() : image.Source is FileImageSource file ? file.File : image.Source is StreamImageSource ? "(drawn)" : "(icon)"), null);
                    return;
                case Entry entry:
                    Add(sb, depth, entry, $"Entry ({entry.Placeholder}): {(entry.IsPassword && !string.IsNullOrEmpty(entry.Text) ? "****" : entry.Text)}", null);
                    return;
                case Editor editor:
                    Add(sb, depth, editor, $"Editor ({editor.Placeholder}): {editor.Text}", null);
                    return;
                case SearchBar search:
                    Add(sb, depth, search, $"Search ({search.Placeholder}): {search.Text}", null);
                    return;
                case Button button:
                    Add(sb, depth, button, $"Button: {button.Text}", () => ((IButtonController)button).SendClicked());
                    return;
                case Switch toggle:
                    // The switch, check box and radio button lines set their value directly
                    // without looking at IsEnabled, whereas on a phone a disabled control ignores
                    // a touch.
                    Add(sb, depth, toggle, $"Switch: {(toggle.IsToggled ? "on" : "off")}", () => toggle.IsToggled = !toggle.IsToggled);
                    return;
                case CheckBox check:
                    Add(sb, depth, check, $"CheckBox: {(check.IsChecked ? "[x]" : "[ ]")}", () => check.IsChecked = !check.IsChecked);
                    return;
                case RadioButton radio:
                    Add(sb, depth, radio, $"Radio: {(radio.IsChecked ? "(o)" : "( )")} {radio.Content}", () => radio.IsChecked = true);
                    return;
                case DatePicker date:
                    Add(sb, depth, date, $"Date: {date.Date:yyyy-MM-dd}", null);
                    return;
                case TimePicker time:
                    Add(sb, depth, time, $"Time: {time.Time:hh\\:mm}", null);
                    return;
                case Picker picker:
                    Add(sb, depth, picker, $"Picker: {picker.SelectedItem} (type N index)", null);
                    return;
                case TabHostView tabs:
                    for (var i = 0; i < tabs.Tabs.Count; i++)
                    {
                        var index = i;
                        Add(sb, depth, tabs.Tabs[i], $"Tab: {tabs.Tabs[i].Label}{(tabs.SelectedIndex == i ? " *" : "")}", () => tabs.SelectedIndex = index);
                    }
                    return;
                case Xamarin.Forms.Maps.Map map:
                    foreach (var pin in map.Pins.ToList())
                        Add(sb, depth, map, $"Pin: {pin.Label}, {pin.Address} ({pin.Position.Latitude}, {pin.Position.Longitude})", pin.SendInfoWindowClick);
                    return;
            }

            if (element is StructuredItemsView structured && structured.Header is View header)
            {
                header.Parent ??= element;
                Walk(header, depth, sb);
            }

            if (Items(element, out var items, out var template))
            {
                var k = 0;
                foreach (var item in items)
                {
                    // Only the first 40 items of a list get lines and can be tapped, whereas on a
                    // phone the user can scroll to every item of the source.
                    if (++k > 40)
                        break;
                    // Each render builds and binds a new view from the template for every item, so
                    // anything tapped or typed inside an item acts on a view that the next render
                    // replaces; a change lasts only where a binding carries it back to the item.
                    var content = ItemView(element, template, item);
                    var selected = item;
                    var index = k - 1;
                    Add(sb, depth, element, $"Item {k}: {(content != null ? Summary(content) : item?.ToString())}", () => SelectItem(element, selected, index));
                    if (content != null)
                        Walk(content, depth + 1, sb);
                }
            }

            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                Walk(child, depth, sb);
        }

        private static string Summary(Element element)
        {
            var texts = new List<string>();
            void Collect(Element e)
            {
                if (e is VisualElement v && !v.IsVisible) return;
                if (e is Label l) texts.Add(Text(l));
                if (e is Button b) texts.Add(b.Text);
                foreach (var c in ((IElementController)e).LogicalChildren) Collect(c);
            }
            Collect(element);
            var summary = string.Join(" | ", texts.Where(t => !string.IsNullOrWhiteSpace(t)));
            return summary.Length > 100 ? summary.Substring(0, 100) + "..." : summary;
        }

        /// <summary>A label's text; one drawn only with icon-font glyphs reads "(icon)".</summary>
        private static string Text(Label label)
        {
            var text = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
            return !string.IsNullOrWhiteSpace(text) && text.Trim().All(c => c >= '\uE000' && c <= '\uF8FF') ? "(icon)" : text;
        }

        /// <summary>Any list or collection control: one with ItemsSource and ItemTemplate.</summary>
        private static bool Items(Element element, out IEnumerable<object> items, out DataTemplate template)
        {
            var type = element.GetType();
            var source = type.GetProperty("ItemsSource")?.GetValue(element) as IEnumerable;
            template = type.GetProperty("ItemTemplate")?.GetValue(element) as DataTemplate;
            items = null;
            if (source == null || element is Picker)
                return false;

            var grouped = type.GetProperty("IsGrouped")?.GetValue(element) is true || type.GetProperty("IsGroupingEnabled")?.GetValue(element) is true;
            items = grouped ? source.Cast<object>().SelectMany(g => (g as IEnumerable)?.Cast<object>() ?? new[] { g }) : source.Cast<object>();
            return true;
        }

        private static View ItemView(Element parent, DataTemplate template, object item)
        {
            if (template is DataTemplateSelector selector)
                template = selector.SelectTemplate(item, parent);
            var content = template?.CreateContent();
            var view = content as View ?? (content as ViewCell)?.View;
            if (view == null)
                return null;
            view.BindingContext = item;
            view.Parent = parent;
            return view;
        }

        /// <summary>A tap on a list item: the control's tap command, else its selection.</summary>
        private static void SelectItem(Element element, object item, int index)
        {
            var type = element.GetType();
            if (element is ListView listView)
            {
                listView.NotifyRowTapped(index, listView.TemplatedItems[index]);
                return;
            }

            if (type.GetProperty("TapCommand")?.GetValue(element) is System.Windows.Input.ICommand tapCommand)
                tapCommand.Execute(item);
            else if (element is SelectableItemsView selectable)
            {
                if (selectable.SelectedItem == item)
                    selectable.SelectedItem = null;
                selectable.SelectedItem = item;
            }
            else if (element is CarouselView carousel)
                carousel.CurrentItem = item;
        }

        private static void Type(Element element, string text)
        {
            switch (element)
            {
                case InputView input: input.Text = text; break;
                case DatePicker date: date.Date = DateTime.Parse(text); break;
                case TimePicker time: time.Time = TimeSpan.Parse(text); break;
                case Picker picker: picker.SelectedIndex = int.Parse(text); break;
                default: throw new InvalidOperationException("that line takes no text");
            }
        }

        /// <summary>The phone's back button: closes the top popup, else goes back a page.</summary>
        private static void Back()
        {
            if (PopupNavigation.Instance.PopupStack.Any())
                PopupNavigation.Instance.PopAsync();
            else if (Application.Current.MainPage.Navigation.ModalStack.Any())
                Application.Current.MainPage.Navigation.PopModalAsync();
            else
                Application.Current.MainPage.SendBackButtonPressed();
        }
    }
}

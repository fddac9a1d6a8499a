// Stands in for ReactiveUI.Fody.Helpers: the [Reactive] attribute; the weaver in
// stubs/ReactiveUI.Fody.Weaver makes each marked auto-property raise change notifications.
using System;

namespace ReactiveUI.Fody.Helpers
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ReactiveAttribute : Attribute
    {
    }
}

// Stand-in for Xamarin.Android's Mono.Android: Android.Runtime, and the namespaces the app names in using directives only.
using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Device")]

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public static class ResourceIdManager
    {
        // The app's resource ids are constants here; there is nothing to renumber.
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Preferences { class Namespace { } }
namespace Android.Text { class Namespace { } }
namespace Android.Text.Style { class Namespace { } }
namespace Android.Text.Util { class Namespace { } }
namespace Android.Views.Animations { class Namespace { } }
namespace Android.Support.V4.View { class Namespace { } }

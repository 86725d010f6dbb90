using System.Runtime.CompilerServices;

namespace MenuMakerDesktop.ViewModels;

public static class PropertyExtensions
{
    /// <summary>
    /// Assigns the value to the field and reports the property as changed, unless they are already
    /// equal.
    /// </summary>
    public static void AssignIfDifferent<T>(this T value, ref T field, Action<string> onChanged, [CallerMemberName] string propertyName = "")
    {
        if (EqualityComparer<T>.Default.Equals(field, value))
            return;
        field = value;
        onChanged(propertyName);
    }
}

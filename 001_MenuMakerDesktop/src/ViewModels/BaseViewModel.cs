using MenuMakerDesktop.Messages;
using System.ComponentModel;

using System.Text.Json;
using Microsoft.Maui.Controls.PlatformConfiguration.TizenSpecific;

namespace MenuMakerDesktop.ViewModels;

public class BaseViewModel : INotifyPropertyChanged
{
    bool isBusy;

    public bool IsBusy
    {
        set => value.AssignIfDifferent(ref isBusy, OnPropertyChanged);
    }

    string displayTitle;

    public string DisplayTitle
    {
        get => displayTitle;
        set => SetProperty(ref displayTitle, value);
    }

    protected bool SetProperty<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
    {
        if (EqualityComparer<T>.Default.Equals(field, value))
            return false;
        field = value;
        OnPropertyChanged(propertyName);
        return true;
    }

    /// <summary>
    /// Handles the keyed message with a payload of type T, from any sender, for as long as this
    /// view model lives.
    /// </summary>
    protected void ListenForMessage<T>(string key, Action<T> handler) =>
        WeakReferenceMessengerT.Main.Register(this, key, handler);

    protected void ShowMessage(string message) =>
        Microsoft.Maui.Controls.Application.Current?.Windows.FirstOrDefault()?.Page?.DisplayAlertAsync(string.Empty, message, "OK");

    protected void ReportSubscriptionActivity(string store, string status) =>
        MenuMakerDesktop.Helpers.FlurryHelper.LogEvent($"{status} ({store})");

    #region INotifyPropertyChanged
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// CallerMemberName fills in the calling property's name, so setters pass none; with no
    /// subscribers nothing is raised.
    /// </summary>
    protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "") =>
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    #endregion
}

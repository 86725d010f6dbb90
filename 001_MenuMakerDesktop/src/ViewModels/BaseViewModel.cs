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

/*
 * Holds a selectable text value with an image name plus selected and loading flags, and raises
 * PropertyChanged so bound views update. Every setter first compares against the stored field and
 * returns early when nothing changed, so listeners get exactly one event per real change. Each
 * event carries the property's name, which lets a view refresh only the matching binding.
 */
using System.ComponentModel;

namespace MenuMakerDesktop.Entities;

public class SelectionValue: INotifyPropertyChanged
{
    private string value;
    private string imageName;
    private bool isSelected;
    private bool isLoading;

    public string Value
    {
        get => this.value;
        set
        {
            // String equality compares content, so assigning an equal string raises no event.
            if (this.value == value)
            {
                return;
            }

            this.value = value;
            this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(Value)));
        }
    }

    public string ImageName
    {
        get => this.imageName;
        set
        {
            if (this.imageName == value)
            {
                return;
            }

            this.imageName = value;
            this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(ImageName)));
        }
    }

    public bool IsSelected
    {
        get => this.isSelected;
        set
        {
            if (this.isSelected == value)
            {
                return;
            }

            this.isSelected = value;
            this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsSelected)));
        }
    }

    public bool IsLoading
    {
        get => this.isLoading;
        set
        {
            if (this.isLoading == value)
            {
                return;
            }

            this.isLoading = value;
            this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsLoading)));
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
    {
        // The null-conditional call skips raising when no handler is attached.
        this.PropertyChanged?.Invoke(this, eventArgs);
    }
}

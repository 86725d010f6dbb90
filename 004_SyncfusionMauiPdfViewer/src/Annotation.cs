/*
 * Holds the state of one PDF annotation, such as its name, author, colors, opacity, lock and
 * visibility flags, bounds, z-order, content stream and view, and reports each change to
 * listeners. Public setters compare against the stored field and notify only when the value really
 * differs. The internal Set methods write the field and notify even when nothing changed. Every
 * notification runs through the private OnPropertyChanged overload. It raises the internal
 * PropertyChanging event first, then the public PropertyChanged event, and both fire after the
 * field already holds the new value.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class Annotation : INotifyPropertyChanged
    {
        private string? dateTime;
        private float opacity;
        private string? name;
        private bool isLocked;
        /// <summary>
        /// Can be written in two ways: through the MarkAnnotationViewDirty setter, which notifies,
        /// or through SetMarkAnnotationViewDirty, which changes the flag silently.
        /// </summary>
        private bool markAnnotationViewDirty;
        private Stream? stream;
        private string? customData;
        private bool hidden;

        /// <summary>
        /// Z-order is the only value whose change notification carries old and new values to
        /// PropertyChanging listeners.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int zOrder;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool flattenOnSave;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isSelected;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string? author;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string? subject;

        internal int ZOrder
        {
            get => this.zOrder;
            set 
            {
                if (this.zOrder != value)
                {
                    int oldValue = this.zOrder;
                    this.zOrder = value;
                    // Listeners receive both values here, so a move from 2 to 5 arrives as
                    // OldValue 2 and NewValue 5. Every other property passes null for both.
                    this.OnPropertyChanged(nameof(ZOrder), oldValue, value);
                }
            }
        }

        /// <summary>
        /// Raised after PropertyChanging for the same change, so internal listeners always run
        /// before public subscribers.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// Carries the property name plus optional old and new values; only listeners inside the
        /// assembly can subscribe.
        /// </summary>
        internal event EventHandler<AnnotationPropertyChangingEventArgs>? PropertyChanging;

        public string? CustomData
        {
            set
            {
                if (customData != value)
                {
                    customData = value;
                    OnPropertyChanged(nameof(CustomData));
                }
            }
        }

        internal string? DateTime
        {
            set
            {
                if (dateTime != value)
                {
                    dateTime = value;
                    OnPropertyChanged(nameof(DateTime));
                }
            }
        }

        internal RectF BoundingBox
        {
            set
            {
                // RectF is compared by value, so assigning an equal rectangle raises no
                // notification.
                if (boundingBox != value)
                {                    
                    boundingBox = value;
                    OnPropertyChanged(nameof(BoundingBox));
                }
            }
        }
         
        internal RectF IntermediateBounds
        {
            set
            {
                if (intermediateBounds != value)
                {
                    intermediateBounds = value;
                    OnPropertyChanged(nameof(IntermediateBounds));
                }
            }
        }

        public string? Name
        {
            get
            {
                return name;
            }

            set
            {
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        public bool FlattenOnSave
        {
            set
            {
                if (flattenOnSave != value)
                {
                    flattenOnSave = value;
                    OnPropertyChanged(nameof(FlattenOnSave));
                }
            }
        }

        internal bool MarkAnnotationViewDirty
        {
            set
            {
                if (markAnnotationViewDirty != value)
                {
                    markAnnotationViewDirty = value;
                    OnPropertyChanged(nameof(MarkAnnotationViewDirty));
                }
            }
        }

        internal Stream? Stream
        {
            set
            {
                // Stream is compared by reference. A different stream instance with identical
                // content still counts as a change and notifies.
                if (stream != value)
                {
                    stream = value;
                    OnPropertyChanged(nameof(Stream));
                }
            }
        }

        internal View? View
        {
            get => view;
            set
            {
                if (view != value)
                {
                    view = value;
                    OnPropertyChanged(nameof(View));
                }
            }
        }
        
        /// <summary>
        /// Changes the flag without any notification, so PropertyChanged listeners are not told
        /// about this write.
        /// </summary>
        internal void SetMarkAnnotationViewDirty(bool value)
        {
            markAnnotationViewDirty = value;
        }

        internal bool IsSelected
        {
            set
            {
                if (isSelected != value)
                {
                    isSelected = value;
                    OnPropertyChanged(nameof(IsSelected));
                }
            }
        }
                
        /// <summary>
        /// Unlike the BoundingBox setter, this skips the equality check and also marks the owning
        /// page dirty when there is one. A notification is raised even if the bounds are unchanged.
        /// </summary>
        internal void SetBounds(RectF bounds)
        {
            boundingBox = bounds;

            if (Page != null)
            {
                Page.IsMarkAsDirty = true;
            }

            OnPropertyChanged(nameof(BoundingBox));
        }

        /// <summary>
        /// Notifies even when the name is unchanged, unlike the Name setter, which stays silent for
        /// equal values.
        /// </summary>
        internal void SetName(string? name)
        {
            this.name = name;
            OnPropertyChanged(nameof(Name));   
        }

        internal void SetColor(Color color)
        {
            this.color = color;
            OnPropertyChanged(nameof(Color));
        }
        
        internal void SetFillColor(Color fillColor)
        {
            this.fillColor = fillColor;
            OnPropertyChanged(nameof(FillColor));
        }

        /// <summary>
        /// Writes the opacity and notifies without comparing, so callers get an event on every
        /// call.
        /// </summary>
        internal void SetOpacity(float opacity)
        {
            this.opacity = opacity;
            OnPropertyChanged(nameof(Opacity));
        }

        internal void SetIsLocked(bool value)
        {
            isLocked = value;
            OnPropertyChanged(nameof(IsLocked));
        }

        /// <summary>
        /// Only code inside the assembly can set this, and changes raise no notification.
        /// </summary>
        public int PageNumber { get; internal set; }

        public string? Author
        {
            get => author;
            set
            {
                if (author != value)
                {
                    author = value;
                    OnPropertyChanged(nameof(Author));
                }
            }
        }

        public string? Subject
        {
            get => subject;
            set
            {
                if (subject != value)
                {
                    subject = value;
                    OnPropertyChanged(nameof(Subject));
                }
            }
        }

        public Color? Color
        {
            get => color;
            set
            {
                if (color != value)
                {
                    color = value;
                    OnPropertyChanged(nameof(Color));
                }
            }
        }

        public Color? FillColor
        {
            get => fillColor;
            set
            {
                if (fillColor != value)
                {
                    fillColor = value;
                    OnPropertyChanged(nameof(FillColor));
                }
            }
        }

        public float Opacity
        {
            get => opacity;
            set
            {
                // The float comparison is exact. Because NaN never equals itself, assigning NaN
                // again raises a notification every time.
                if (opacity != value)
                {
                    opacity = value;
                    OnPropertyChanged(nameof(Opacity));
                }
            }
        }

        public bool IsLocked
        {
            get => isLocked;
            set
            {
                if (isLocked != value)
                {
                    isLocked = value;
                    OnPropertyChanged(nameof(IsLocked));
                }
            }
        }

        public bool Hidden
        {
            get => hidden;
            set
            {
                if (hidden != value)
                {
                    hidden = value;
                    OnPropertyChanged(nameof(Hidden));
                }
            }
        }

        /// <summary>
        /// Names the changed property. Old and new values default to null, and that is what every
        /// caller except ZOrder passes.
        /// </summary>
        internal void OnPropertyChanged(string? propertyName, object? oldValue = null, object? newValue = null)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName), oldValue, newValue);
        }

        private void OnPropertyChanged(PropertyChangedEventArgs e, object? oldValue, object? newValue)
        {
            // The argument object is built only when PropertyChanging has subscribers, so changes
            // cost nothing extra when no internal listener is attached.
            if (PropertyChanging != null)
            {
                AnnotationPropertyChangingEventArgs args = new AnnotationPropertyChangingEventArgs(e.PropertyName)
                {
                    OldValue = oldValue,
                    NewValue = newValue
                };
                PropertyChanging.Invoke(this, args);
            }

            // Reuses the same PropertyChangedEventArgs, so public subscribers see the same
            // property name that PropertyChanging reported.
            PropertyChanged?.Invoke(this, e);
        }
    }
}

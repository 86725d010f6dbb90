using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Represents the image editor control and contains options to apply edits to the image.
    /// </summary>
    public partial class SfImageEditor : SfView, IImageEditor, IKeyboardListener, IParentThemeElement
    {
        #region Fields

        /// <summary>
        /// The toolbar actions initialization.
        /// </summary>
        private IToolbarActions toolbarActions;

        /// <summary>
        /// The tooltip helper
        /// </summary>
        private TooltipHelper tooltipHelper;

        /// <summary>
        /// Identifies the <see cref="Source"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(
                nameof(Source),
                typeof(ImageSource),
                typeof(SfImageEditor),
                null,
                BindingMode.Default,
                propertyChanged: OnSourceChanged);

        /// <summary>
        /// Identifies the <see cref="AllowZoom"/> bindable property.
        /// </summary>
        public static readonly BindableProperty AllowZoomProperty =
            BindableProperty.Create(
                nameof(AllowZoom),
                typeof(bool),
                typeof(SfImageEditor),
                true,
                BindingMode.Default,
                propertyChanged: OnAllowZoomPropertyChanged);

        /// <summary>
        /// Identifies the <see cref="MaximumZoomLevel"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MaximumZoomLevelProperty =
            BindableProperty.Create(
                nameof(MaximumZoomLevel),
                typeof(double),
                typeof(SfImageEditor),
                5d,
                BindingMode.Default,
                propertyChanged: OnMaximumZoomLevelPropertyChanged);

        /// <summary>
        /// Identifies the <see cref="ZoomLevel"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ZoomLevelProperty =
            BindableProperty.Create(
                nameof(ZoomLevel),
                typeof(double),
                typeof(SfImageEditor),
                1d,
                BindingMode.Default,
                propertyChanged: OnZoomLevelPropertyChanged);

        /// <summary>
        /// Identifies the <see cref="ShowToolbar"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowToolbarProperty =
            BindableProperty.Create(
                nameof(ShowToolbar),
                typeof(bool),
                typeof(SfImageEditor),
                true,
                BindingMode.Default,
                propertyChanged: OnShowToolbarPropertyChanged);

        /// <summary>
        /// Identifies the <see cref="SelectionStroke"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SelectionStrokeProperty =
            BindableProperty.Create(
                nameof(SelectionStroke),
                typeof(Brush),
                typeof(SfImageEditor),
                null);

        /// <summary>
        /// Identifies the <see cref="Toolbars"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ToolbarsProperty =
            BindableProperty.Create(
                nameof(Toolbars),
                typeof(List<ImageEditorToolbar>),
                typeof(SfImageEditor),
                null);

        /// <summary>
        /// Identifies the <see cref="ToolbarSettings"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ToolbarSettingsProperty =
            BindableProperty.Create(
                nameof(ToolbarSettings),
                typeof(ImageEditorToolbarSettings),
                typeof(SfImageEditor),
                null,
                propertyChanged: OnToolbarSettingsPropertyChanged,
                defaultValueCreator: (h) => new ImageEditorToolbarSettings((SfImageEditor)h));

        /// <summary>
        /// Identifies the <see cref="AutoGenerateToolbarItems"/> bindable property.
        /// </summary>
        public static readonly BindableProperty AutoGenerateToolbarItemsProperty =
            BindableProperty.Create(
                nameof(AutoGenerateToolbarItems),
                typeof(bool),
                typeof(SfImageEditor),
                false);

        /// <summary>
        /// Identifies the <see cref="ImageEditorBackground"/> bindable property.
        /// </summary>
        internal static readonly BindableProperty ImageEditorBackgroundProperty =
            BindableProperty.Create(
                nameof(ImageEditorBackground),
                typeof(Color),
                typeof(SfImageEditor),
                Colors.Transparent,
                propertyChanged: OnImageEditorBackgroundChanged);

        /// <summary>
        /// Identifies the <see cref="TooltipBackground"/> bindable property.
        /// </summary>
        internal static readonly BindableProperty TooltipBackgroundProperty =
            BindableProperty.Create(
                nameof(TooltipBackground),
                typeof(Color),
                typeof(SfImageEditor),
                null,
                BindingMode.Default,
                propertyChanged: OnTooltipPropertyChanged);

        /// <summary>
        /// Identifies the <see cref="TooltipTextColor"/> bindable property.
        /// </summary>
        internal static readonly BindableProperty TooltipTextColorProperty =
            BindableProperty.Create(
                nameof(TooltipTextColor),
                typeof(Color),
                typeof(SfImageEditor),
                null,
                BindingMode.Default,
                propertyChanged: OnTooltipPropertyChanged);

        /// <summary>
        /// Identifies the <see cref="TooltipTextSize"/> bindable property.
        /// </summary>
        internal static readonly BindableProperty TooltipTextSizeProperty =
            BindableProperty.Create(
                nameof(TooltipTextSize),
                typeof(double),
                typeof(SfImageEditor),
                10d,
                BindingMode.Default,
                propertyChanged: OnTooltipPropertyChanged);

        #endregion

        #region Events

        /// <summary>
        /// Occurs before save the image.
        /// </summary>
        public event EventHandler<ImageSavingEventArgs> ImageSaving;

        /// <summary>
        /// Occurs after save the image.
        /// </summary>
        public event EventHandler<ImageSavedEventArgs> ImageSaved;

        /// <summary>
        /// Occurs before reset the image.
        /// </summary>
        public event EventHandler<CancelEventArgs> BeginReset;

        /// <summary>
        /// Occurs after load the image.
        /// </summary>
        public event EventHandler<EventArgs> ImageLoaded;

        /// <summary>
        /// Occurs when annotation selected.
        /// </summary>
        public event EventHandler<AnnotationSelectedEventArgs> AnnotationSelected;

        /// <summary>
        /// Occurs when annotation unselected.
        /// </summary>
        public event EventHandler<AnnotationUnselectedEventArgs> AnnotationUnselected;

        /// <summary>
        /// Occurs when image load.
        /// </summary>
        public event EventHandler<CancelEventArgs> BrowseImage;

        /// <summary>
        /// Occurs when user invoked toolbar item.
        /// </summary>
        public event EventHandler<ToolbarItemSelectedEventArgs> ToolbarItemSelected;

        /// <summary>
        /// Occurs when save option opened from save picker.
        /// </summary>
        public event EventHandler<CancelEventArgs> SavePickerOpening;

        #endregion

        #region Bindable properties

        #region Public properties

        /// <summary>
        /// Gets or sets the source property for image editor.
        /// </summary>
        public ImageSource Source
        {
            get
            {
                return (ImageSource)GetValue(SourceProperty);
            }

            set
            {
                SetValue(SourceProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether zooming can be performed or control gestures are enabled.
        /// </summary>
        public bool AllowZoom
        {
            set
            {
                SetValue(AllowZoomProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the maximum level up to which zooming of image is allowed.
        /// </summary>
        public double MaximumZoomLevel
        {
            set
            {
                SetValue(MaximumZoomLevelProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the zoom level property for image editor.
        /// </summary>
        public double ZoomLevel
        {
            set
            {
                SetValue(ZoomLevelProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether image editor toolbar visibility.
        /// </summary>
        public bool ShowToolbar
        {
            set
            {
                SetValue(ShowToolbarProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the  <see cref="Brush" />  of the selection stroke.
        /// </summary>
        public Brush SelectionStroke
        {
            set
            {
                SetValue(SelectionStrokeProperty, value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether image editing has been done or not.
        /// </summary>
        public bool IsImageEdited
        {
            get
            {
                return !this.Renderer.IsImageEqualAsync().Result;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the image editor has unsaved drawn annotations.
        /// </summary>
        public bool HasUnsavedDrawnAnnotations
        {
            get
            {
                return this.Renderer.ImageActions.AreUnsavedDrawnAnnotations();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the image editor has unsaved edits.
        /// </summary>
        public bool HasUnsavedEdits
        {
            get
            {
                return this.Renderer.ImageActions.AreUnsavedEdits();
            }
        }

        /// <summary>
        /// Gets or sets the  <see cref="ImageEditorToolbar">ImageEditorToolbar's</see>  collection to the editor.
        /// </summary>
        public List<ImageEditorToolbar> Toolbars
        {
            get
            {
                return (List<ImageEditorToolbar>)GetValue(ToolbarsProperty);
            }

            set
            {
                SetValue(ToolbarsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the  <see cref="ImageEditorToolbarSettings" />  to the editor.
        /// </summary>
        public ImageEditorToolbarSettings ToolbarSettings
        {
            get
            {
                return (ImageEditorToolbarSettings)GetValue(ToolbarSettingsProperty);
            }

            set
            {
                SetValue(ToolbarSettingsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to auto-generate toolbar items based on enabled features.
        /// </summary>
        public bool AutoGenerateToolbarItems
        {
            get
            {
                return (bool)GetValue(AutoGenerateToolbarItemsProperty);
            }

            set
            {
                SetValue(AutoGenerateToolbarItemsProperty, value);
            }
        }

        #endregion

        #region Internal properties

        /// <summary>
        /// Gets or sets image editor background color.
        /// </summary>
        internal Color ImageEditorBackground
        {
            set
            {
                this.SetValue(ImageEditorBackgroundProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the background color of tooltip
        /// </summary>
        internal Color TooltipBackground
        {
            set                     
            {             
                SetValue(TooltipBackgroundProperty, value);       
            }                 
        }
               
        /// <summary>
        /// Gets or sets the text color of tooltip
        /// </summary>
        internal Color TooltipTextColor
        {                       
            set
            {
                SetValue(TooltipTextColorProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the text size of tooltip
        /// </summary>
        internal double TooltipTextSize
        {
            set
            {
                SetValue(TooltipTextSizeProperty, value);
            }
        }

        #endregion

        #endregion

        #region Interface implementation method

        /// <summary>
        /// Raised when the image is saved.
        /// </summary>
        /// <param name="eventArgs">returns the Image Saved event args</param>
        void IImageEditor.RaiseImageSaved(ImageSavedEventArgs eventArgs)
        {
            this.ImageSaved?.Invoke(eventArgs.SfImageEditor, eventArgs);
        }

        /// <summary>
        /// Raised when the image is loaded.
        /// </summary>
        void IImageEditor.RaiseImageLoaded()
        {
            this.ImageLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shows the tooltip.
        /// </summary>
        /// <param name="toolbarItem">The toolbar item.</param>
        /// <param name="targetRect">The target rect.</param>
        /// <param name="position">Tje tooltip position.</param>
        void IImageEditor.ShowTooltip(string toolbarItem, Rect targetRect, TooltipPosition position)
        {
            this.tooltipHelper?.Show(toolbarItem, targetRect, position);
        }

        /// <summary>
        /// Hides the tooltip.
        /// </summary>
        void IImageEditor.HideTooltip()
        {
            this.tooltipHelper?.Hide();
        }

        /// <summary>
        ///  Invalidates the measurement of the view, and triggers a new layout cycle.
        /// </summary>
        void IImageEditor.InvalidateMeasure()
        {
            this.ExpandImageEditorToolbar();
        }

        /// <summary>
        /// Updates the image source.
        /// </summary>
        /// <param name="source">The source.</param>
        void IImageEditor.UpdateImageSource(ImageSource source)
        {
            this.Source = source;
        }

        /// <summary>
        ///  Called when a key is pressed.
        /// </summary>
        /// <param name="args">The key arguments.</param>
        void IKeyboardListener.OnKeyDown(KeyEventArgs args)
        {
            if (this.Renderer != null && this.Renderer.ImageStates.CurrentState is ITextState)
            {
                return;
            }
            switch (args.Key)
            {
                case SystemKey.Tab:
                    HandleTabAction(args);
                    break;
            }
        }

        /// <summary>
        ///  Called when a key is released.
        /// </summary>
        /// <param name="args">The key arguments.</param>
        void IKeyboardListener.OnKeyUp(KeyEventArgs args)
        {
        }

        /// <summary>
        /// Updates the keyboard focus to the image editor.
        /// </summary>
        /// <param name="isFocus">Indicates whether keyboard focus is set.</param>
        void IImageEditor.SetKeyboardFocus(bool isFocus)
        {
        }

        /// <summary>
        /// Update to image editor zoom level.
        /// </summary>
        /// <param name="zoomLevel">Zoom level to the image editor.</param>
        void IImageEditor.UpdateZoomLevel(double zoomLevel)
        {
            this.ZoomLevel = zoomLevel;
            ((IImageEditor)this).Refresh();
        }

        #region IThemeElement

        /// <summary>
        /// Method that will be called when an elemetn's current theme changes.
        /// </summary>
        /// <param name="oldTheme">The old theme.</param>
        /// <param name="newTheme">The new theme.</param>
        void IThemeElement.OnControlThemeChanged(string oldTheme, string newTheme)
        {
            SetDynamicResources();
        }

        /// <summary>
        /// Method that will be called when an elemetn's common theme changes.
        /// </summary>
        /// <param name="oldTheme">The old theme.</param>
        /// <param name="newTheme">The new theme.</param>
        void IThemeElement.OnCommonThemeChanged(string oldTheme, string newTheme)
        {
            SetDynamicResources();
        }
        #endregion

        #endregion

        #region Override Method

        /// <summary>
        /// The handler property changed.
        /// </summary>
        protected override void OnHandlerChanged()
        {
            if (Handler != null)
            {
                Application.Current.RequestedThemeChanged += this.OnRequestedThemeChanged;
            }
            else
            {
                Application.Current.RequestedThemeChanged -= this.OnRequestedThemeChanged;
            }

            base.OnHandlerChanged();
        }

        /// <summary>
        /// Called whenever a redraw is triggered.
        /// </summary>
        /// <param name="canvas">The canvas on which drawing is triggered.</param>
        /// <param name="dirtyRect">The bounds of canvas on which the drawing is triggered.</param>
        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            this.Renderer.OnRender(canvas);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the image editor.
        /// </summary>
        private void InitializeImageEditor()
        {    
            this.Renderer = new ImageEditorRenderer(this);
            this.toolbarActions = this.InitializeToolbarActions();
            toolbarActions?.InitializeToolbars();
            this.WireToolbarPropertyChange();
            this.InitializeTooltip();
        }

        /// <summary>
        /// Initializes the toolbars.
        /// </summary>
        /// <param name="toolbarActions">The toolbarActions.</param>
        private void InitializeToolbars(IToolbarActions toolbarActions)
        {
            if (this.AutoGenerateToolbarItems)
            {
                if (this.Toolbars == null)
                {
                    this.Toolbars = new List<ImageEditorToolbar>();
                }

                var toolbarHeader = this.Toolbars.Find(tbr => tbr.Name == "ToolbarHeader");
                var footerToolbar = this.Toolbars.Find(tbr => tbr.Name == "FooterToolbar");

                if (toolbarHeader == null)
                {
                    toolbarHeader = new ImageEditorToolbar() { Name = "ToolbarHeader" };
                    this.Toolbars.Add(toolbarHeader);
                }

                if (footerToolbar == null)
                {
                    footerToolbar = new ImageEditorToolbar() { Name = "FooterToolbar" };
                    this.Toolbars.Add(footerToolbar);
                }

                var containsLeadingToolbarItems = this.Toolbars.FirstOrDefault(tbr => tbr.IsLeadingToolbarItems == true) != null;

                toolbarHeader.IsLeadingToolbarItems = !containsLeadingToolbarItems && this.ToolbarSettings.AlignmentOption == ImageEditorToolbarAlignmentOption.Auto;

                this.ToolbarSettings.AlignmentOption = this.ToolbarSettings.AlignmentOption == ImageEditorToolbarAlignmentOption.Auto ? ImageEditorToolbarAlignmentOption.SpaceBetween : this.ToolbarSettings.AlignmentOption;

                var toolbarContains = toolbarActions != null ? this.Toolbars.Any(actions =>
                {
                    return toolbarActions.ContainsItems.Contains(actions.Name);
                }) : false;

                if (!toolbarContains)
                {
                    toolbarActions?.AddToolbar();
                }
            }
            else if ((this.Toolbars == null || this.Toolbars.Count == 0) && this.ToolbarSettings != null)
            {
                this.ToolbarSettings.AlignmentOption = ImageEditorToolbarAlignmentOption.None;
            }
        }

        /// <summary>
        /// Wires the toolbar property change.
        /// </summary>
        private void WireToolbarPropertyChange()
        {
            if (this.Toolbars != null)
            {
                foreach (ImageEditorToolbar toolbar in this.Toolbars)
                {
                    toolbar.PropertyChanged += this.OnToolbarSettingsPropertyChanged;
                }
            }

            if (this.ToolbarSettings != null)
            {
                this.ToolbarSettings.PropertyChanged += this.OnToolbarSettingsPropertyChanged;
            }
        }

        /// <summary>
        /// UnWires the toolbar property change.
        /// </summary>
        private void UnWireToolbarPropertyChange()
        {
            if (this.Toolbars != null)
            {
                foreach (ImageEditorToolbar toolbar in this.Toolbars)
                {
                    toolbar.PropertyChanged -= this.OnToolbarSettingsPropertyChanged;
                }
            }

            if (this.ToolbarSettings != null)
            {
                this.ToolbarSettings.PropertyChanged -= this.OnToolbarSettingsPropertyChanged;
            }
        }

        /// <summary>
        /// Initializes the tooltip.
        /// </summary>
        private void InitializeTooltip()
        {
            this.tooltipHelper = new TooltipHelper(this);
            this.tooltipHelper.InitializeTooltip();
        }

        /// <summary>
        /// Handles the tab action.
        /// </summary>
        /// <param name="args">The args.</param>
        private void HandleTabAction(KeyEventArgs args)
        {
        }

        /// <summary>
        /// Called when [toolbar settings changed].
        /// </summary>
        private void OnToolbarSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ((IImageEditor)this).UpdateViewBox();
            ((IImageEditor)this).Refresh();
        }

        /// <summary>
        /// Updates the toolbar settings change.
        /// </summary>
        /// <param name="propertyName">Property name of the toolbar setting.</param>
        private void UpdateToolbarSettingsChange(string propertyName = null)
        {
            if (propertyName == "BackgroundColor")
            {
                ((IImageEditor)this).Refresh();
            }
            else
            {
                this.ExpandImageEditorToolbar();
            }
        }

        /// <summary>
        /// It saves the edited image to the specified file path.
        /// </summary>
        /// <param name="fileType">Type of the file.</param>
        /// <param name="filePath">The file path.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="imageSize">Size of the image.</param>
        /// <remarks>A failure is written to the debug output, and ImageSaved is not raised.</remarks>
        [UnconditionalSuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "<Pending>")]
        public async void Save(ImageFileType? fileType = null, string filePath = null, string fileName = null, Size? imageSize = null)
        {
            try
            {
                var pickerArgs = this.OnSavePickerOpening(EventArgs.Empty);
                if (pickerArgs.Cancel)
                {
                    return;    
                }

                var platformPath = string.Empty;
#if ANDROID
                if (DeviceInfo.Platform == DevicePlatform.Android)
                {
                    var saveStatus = await Permissions.CheckStatusAsync<Permissions.StorageWrite>();
                    var readStatus = await Permissions.CheckStatusAsync<Permissions.StorageRead>();

                    if (saveStatus != PermissionStatus.Granted)
                    {
                        saveStatus = await Permissions.RequestAsync<Permissions.StorageWrite>();
                    }

                    if (readStatus != PermissionStatus.Granted)
                    {
                        readStatus = await Permissions.RequestAsync<Permissions.StorageRead>();
                    }

                    if (saveStatus != PermissionStatus.Granted && readStatus != PermissionStatus.Granted)
                    {
                        return;
                    }

                    platformPath = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
                }
#endif

                var path = (filePath == null) ? platformPath : filePath;
                if ((path.Equals(string.Empty, StringComparison.InvariantCulture)) || (fileName == null))
                {
                    throw new Exception("The file path and file name should not be empty");
                }
  
                if (this.fileName == null)
                {
                    this.fileName = fileName;
                }

                this.filePath = path;

                if (this.roundtripSupported && (fileType == null))
                {
                    this.fileType = GetImageFileType(Path.GetExtension(path));
                }
                else
                {
                    this.fileType = fileType is null ? ImageFileType.Jpeg : fileType;
                    path += "." + this.fileType.ToString().ToLower(System.Globalization.CultureInfo.InvariantCulture);
                }

                this.fileType ??= ImageFileType.Jpeg;
 
                var finalStream = await this.Renderer.CreateSaveImageStreamAsync(imageSize, fileType, fileName);
                this.finalImageStream = finalStream;
                var args = this.OnImageSaving();
                if (args.Cancel)
                {
                    return;
                }

                if (this.canSaveDocument)
                {
                    ((IImageEditor)this).InvokeToolbarItemSelected(FooterToolbarDictionary.Done.ToString());
                }
                else
                {
                    switch (this.fileType)
                    {
                        case ImageFileType.Jpeg:
                            SaveAsImage(path, ImageFileType.Jpeg);
                            break;
                        case ImageFileType.Png:
                            SaveAsImage(path, ImageFileType.Png);
                            break;
                        case ImageFileType.Pdf:
                            SaveAsPdf(path);
                            break;
                    }
                }

                this.OnImageSaved();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
            }
        }

        /// <summary>
        /// It flips the image in the specified direction (horizontal or vertical).
        /// </summary>
        /// <param name="flipDirection">Direction of the flip.</param>
        public void Flip(ImageFlipDirection flipDirection)
        {
            this.Renderer.ImageActions.FlipImage(flipDirection);
        }

        /// <summary>
        /// It rotates the image by 90 degree.
        /// </summary>
        public void Rotate()
        {
            this.Renderer.ImageActions.RotateImage();
        }

        /// <summary>
        /// It resets the edits performed on image and placing the image to its original state.
        /// </summary>
        public void Reset()
        {
            CancelEventArgs args = new CancelEventArgs();
            this.BeginReset?.Invoke(this, args);
            if (args.Cancel)
            {
                return;
            }

            this.Renderer.ImageActions.Reset(false);
        }

        /// <summary>
        /// It undoes the recent edits performed on the image.
        /// </summary>
        public void Undo()
        {
            this.Renderer.ImageActions.Undo();
        }

        /// <summary>
        /// It redoes the recent edits performed on the image.
        /// </summary>
        public void Redo()
        {
            this.Renderer.ImageActions.Redo();
        }

        /// <summary>
        /// Add a shape for annotation.
        /// </summary>
        /// <param name="shapeType">The annotation shape type.</param>
        /// <param name="shapeSettings">Shape settings for annotation.</param>
        public void AddShape(AnnotationShape shapeType, ImageEditorShapeSettings? shapeSettings = null)
        {
            this.Renderer.ImageActions.AddShape(shapeType, shapeSettings);
        }

        /// <summary>
        /// Adds the image annotation.
        /// </summary>
        public void AddCustomAnnotationView(View view, ImageEditorAnnotationSettings? annotationSettings = null)
        {
            this.Renderer.ImageActions.AddCustomView(view, annotationSettings);
        }

        /// <summary>
        /// Clearing each added annotation.
        /// </summary>
        public void ClearAnnotations()
        {
            this.Renderer.ImageActions.ClearAnnotations();
        }

        /// <summary>
        /// Deletes the selected annotation. 
        /// </summary>
        public void DeleteAnnotation()
        {
            this.Renderer.ImageActions.DeleteAnnotaion();
        }

        /// <summary>
        /// Crop the image to the specified form.
        /// </summary>
        /// <param name="cropType">Crop type as fixed-ratio/free.</param>
        public void Crop(ImageCropType cropType = ImageCropType.Free)
        {
            this.currentCropType = cropType;
            this.Renderer.Crop(cropType);
        }

        /// <summary>
        /// Apply custom xRation and yRation.
        /// </summary>
        /// <param name="xRatio">xRatio of the cropping ratio.</param>
        /// <param name="yRatio">yRatio of the cropping ratio.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// The xRatio cannot be negative or equal to zero
        /// or
        /// The yRatio cannot be negative or equal to zero
        /// </exception>
        public void Crop(double xRatio, double yRatio)
        {
            if (xRatio <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(xRatio), "The xRatio cannot be negative or equal to zero");
            }

            if (yRatio <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(yRatio), "The yRatio cannot be negative or equal to zero");
            }

            this.currentCropType = ImageCropType.Custom;
            this.Renderer.Crop(xRatio, yRatio);
        }

        /// <summary>
        /// Apply cropping rectangle area and elliptical shape.
        /// </summary>
        /// <param name="cropBounds">Rectangle bound as <see cref="Rect" />.</param>
        /// <param name="isEllipse">True or false to apply ellipse.</param>
        public void Crop(Rect cropBounds, bool isEllipse = false)
        {
            this.Renderer.Crop(cropBounds, isEllipse);
        }

        /// <summary>
        /// Saves the applied edits.
        /// </summary>
        public void SaveEdits()
        {
            this.Renderer.ImageActions.SaveEdit();
        }

        /// <summary>
        /// Cancels the applied edits.
        /// </summary>
        public void CancelEdits()
        {
            this.Renderer.ImageActions.CancelEdit();
        }

        /// <summary>
        /// Apply effects based on the specified effect type.
        /// </summary>
        /// <param name="imageEffect">Image effect type contains effect mode like ImageEffect.
        /// ImageEffect is an enumeration value specifying the type of effect to be applied to an image.
        /// The available ImageEffect values are: BlackAndWhite, Brightness, Contrast, Saturation, Sepia and None.
        /// It defaults to None.</param>
        /// <param name="effectValue">Represents the effect value ranging from -100 to 100. It defaults to 0.</param>
        public void ImageEffect(ImageEffect imageEffect, double? effectValue = null)
        {
            this.Renderer.ImageActions.ApplyEffect(imageEffect, effectValue);
        }

        /// <summary>
        /// Adds the text.
        /// </summary>
        /// <param name="text">Text to add in the image.</param>
        /// <param name="textSettings">Settings for text annotation.</param>
        public void AddText(string text = "", ImageEditorTextSettings? textSettings = null)
        {
            this.Renderer.ImageActions.AddText(text, textSettings);
        }

        /// <summary>
        /// Sets the visibility of toolbar item in toolbar.
        /// </summary>
        /// <param name="name">The name of the toolbar.</param>
        /// <param name="isVisible">The visibility of the item.</param>
        public void SetToolbarItemVisibility(string name, bool isVisible = true)
        {
            bool hasItem = false;
            if (this.Toolbars != null)
            {
                var toolbarItem = this.Toolbars.SelectMany(tbr => tbr.GetToolbarItems().Where(item => item.Name == name)).FirstOrDefault();

                if (toolbarItem != null)
                {
                    toolbarItem.IsVisible = isVisible;
                    hasItem = true;
                }
            }

            if (this.ToolbarSettings.FooterToolbarItems != null)
            {
                var footerItem = this.ToolbarSettings.FooterToolbarItems.Where(item => item.Name == name).FirstOrDefault();

                if (footerItem != null)
                {
                    footerItem.IsVisible = isVisible;
                    hasItem = true;
                }
            }

            if (!hasItem)
            {
                throw new ArgumentException($"Toolbar item '{name}' was not found.", nameof(name));
            }
        }

        /// <summary>
        /// Brings the selected annotation to front.
        /// </summary>
        [UnconditionalSuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "<Pending>")]
        public void BringToFront()
        {
            this.Renderer.StackOrder(StackOrderPosition.Front);
        }

        /// <summary>
        /// Sends the selected annotation to back.
        /// </summary>
        [UnconditionalSuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "<Pending>")]
        public void SendToBack()
        {
            this.Renderer.StackOrder(StackOrderPosition.Back);
        }

        /// <summary>
        /// Brings the selected annotation forward.
        /// </summary>
        [UnconditionalSuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "<Pending>")]
        public void BringForward()
        {
            this.Renderer.StackOrder(StackOrderPosition.Forward);
        }

        /// <summary>
        /// Sends the selected annotation backward.
        /// </summary>
        [UnconditionalSuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "<Pending>")]
        public void SendBackward()
        {
            this.Renderer.StackOrder(StackOrderPosition.Backward);
        }

        /// <summary>
        /// Used to serialize the annotation as stream.
        /// </summary>
        public void Serialize(Stream stream)
        {
            var imageSource = this.Renderer.ImageActions.GetImageSource();
            var annotations = this.Renderer.GetAnnotations();
            var serializationHelper = new SerializationHelper((SfImageEditor)this.Renderer.ImageEditor);
            serializationHelper.SerializeAnnotations(stream, imageSource.Image.ToSerializeObject(), this.Renderer.Annotations.CollectionReferences, annotations);
        }

        /// <summary>
        /// Used to deserialize the annotation from stream.
        /// </summary>
        public void Deserialize(Stream stream)
        {
            var serializationHelper = new SerializationHelper((SfImageEditor)this.Renderer.ImageEditor);
            var deserilizedData = serializationHelper.DeserializeAnnotations(stream);

            this.Source = deserilizedData.imageSource[0];
            this.Renderer.ImageActions.LoadAnnotationFromTree(deserilizedData.annotations);
        }

        /// <summary>
        /// Selects the annotation by passing annotation id.
        /// </summary>
        /// <param name="annotationId">Specify the annotation ID to select annotation.</param>
        public void SelectAnnotation(object? annotationId = null)
        {
            this.Renderer.ImageActions.SelectAnnotation(annotationId);
        }

        /// <summary>
        /// Occurs when binding context of view changed.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            UpdateBindingContext(this.ToolbarSettings);
            if (this.Toolbars != null)
            {
                foreach (ImageEditorToolbar toolbar in this.Toolbars)
                {
                    UpdateBindingContext(toolbar);
                }
            }

            base.OnBindingContextChanged();
        }

        #endregion

        #region Property changed

        #region Bindable Property changed

        /// <summary>
        /// Notifies when the Source property has changed.
        /// </summary>
        /// <param name="bindable">Neditor instance.</param>
        /// <param name="oldValue">Old value of Source property.</param>
        /// <param name="newValue">New value of Source property.</param>
        private static void OnSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var editor = (SfImageEditor)bindable;
            editor.Renderer.ImageActions.LoadImageAsync(newValue as ImageSource).Wait();
        }

        /// <summary>
        /// Notifies when the ZoomLevel property has changed.
        /// </summary>
        /// <param name="bindable">Neditor instance.</param>
        /// <param name="oldValue">Old value of ZoomLevel property.</param>
        /// <param name="newValue">New value of ZoomLevel property.</param>
        private static void OnZoomLevelPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var editor = (SfImageEditor)bindable;
            editor.Renderer.SetZoomLevel((double)newValue);
        }

        /// <summary>
        /// Notifies when the AllowZoom property has changed.
        /// </summary>
        /// <param name="bindable">Neditor instance.</param>
        /// <param name="oldValue">Old value of AllowZoom property.</param>
        /// <param name="newValue">New value of AllowZoom property.</param>
        private static void OnAllowZoomPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var editor = (SfImageEditor)bindable;
            editor.Renderer.SetAllowZoom((bool)newValue);
        }

        /// <summary>
        /// Notifies when the MaximumZoomLevel property has changed.
        /// </summary>
        /// <param name="bindable">Neditor instance.</param>
        /// <param name="oldValue">Old value of MaximumZoomLevel property.</param>
        /// <param name="newValue">New value of MaximumZoomLevel property.</param>
        private static void OnMaximumZoomLevelPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var editor = (SfImageEditor)bindable;
            editor.Renderer.SetMaximumZoomLevel((double)newValue);
        }

        /// <summary>
        /// Notifies when the ShowToolbar property has changed.
        /// </summary>
        /// <param name="bindable">Neditor instance.</param>
        /// <param name="oldValue">Old value of ShowToolbar property.</param>
        /// <param name="newValue">New value of ShowToolbar property.</param>
        private static void OnShowToolbarPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var editor = (SfImageEditor)bindable;
            editor.Renderer.ImageActions.ChangeAnnotationSelectionVisiblity((bool)newValue);
        }

        /// <summary>
        /// Notifies when the ImageEditorBackground property has changed.
        /// </summary>
        /// <param name="bindable">Neditor instance.</param>
        /// <param name="oldValue">Old value of ImageEditorBackground property.</param>
        /// <param name="newValue">New value of ImageEditorBackground property.</param>
        private static void OnImageEditorBackgroundChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var editor = (SfImageEditor)bindable;
            editor.Renderer?.ImageActions?.UpdateImageEditorBackground();
        }

        /// <summary>
        /// Notifies when the Tooltip property has changed.
        /// </summary>
        /// <param name="bindable">SfImageEditor instance.</param>
        /// <param name="oldValue">Old value of Tooltip property.</param>
        /// <param name="newValue">New value of Tooltip property.</param>
        private static void OnTooltipPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var editor = (SfImageEditor)bindable;
            if (editor.Renderer == null)
            {
                return;
            }

            editor.tooltipHelper.OnTooltipUpdate();
        }

        /// <summary>
        /// Notifies when the ToolbarSettings property has changed.
        /// </summary>
        /// <param name="bindable">Image editor instance.</param>
        /// <param name="oldValue">Old value of ToolbarSettings property.</param>
        /// <param name="newValue">New value of ToolbarSettings property.</param>
        private static void OnToolbarSettingsPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var editor = (SfImageEditor)bindable;
            if (editor.Renderer == null)
            {
                return;
            }

            if (oldValue is ImageEditorToolbarSettings oldSettings)
            {
                oldSettings.PropertyChanged -= editor.OnToolbarSettingsPropertyChanged;
            }

            if (newValue is ImageEditorToolbarSettings newSettings)
            {
                newSettings.PropertyChanged += editor.OnToolbarSettingsPropertyChanged;
            }

            editor.tooltipHelper.OnToolbarSettingsUpdate();
            editor.InitializeToolbars(editor.toolbarActions);
            ((IImageEditor)editor).UpdateViewBox();
#if MACCATALYST
            // reason: image is hiding images when delete all the toolbaritems.
            editor.UpdateToolbarItemsSize();
#endif
        }
        #endregion Bindable property changed

        #region Themes
        /// <summary>
        /// Sets the dynamic resources for the control.
        /// </summary>
        private void SetDynamicResources()
        {
        }

        #endregion

        #endregion
    }
}

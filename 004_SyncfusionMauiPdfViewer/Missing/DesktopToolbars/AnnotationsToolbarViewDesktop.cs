using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Storage;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class AnnotationsToolbarViewDesktop
    {
        /// <summary>
        /// Makes each item AddItems showed tappable: a tap runs the item named by the view's
        /// automation id, the name the toolbar's tap handler goes by.
        /// </summary>
        internal void WireItems()
        {
            foreach (var view in this.Children.OfType<View>().Where(view => !string.IsNullOrEmpty(view.AutomationId)))
            {
                var tap = new TapGestureRecognizer();
                tap.Tapped += (sender, e) => this.Tap(view.AutomationId);
                view.GestureRecognizers.Add(tap);
            }
        }

        /// <summary>The item of the name is tapped.</summary>
        internal void Tap(string name)
        {
            this.AnnotationsToolbar_Tapped(this, new ToolbarTappedEventArgs(new SfToolbarItem { Name = name }));
        }

        /// <summary>Identifies the signature saved on this device, which the dialog clears when it closes.</summary>
        internal static readonly BindableProperty DeviceSignProperty =
            BindableProperty.Create("DeviceSign", typeof(SignatureItem), typeof(AnnotationsToolbarViewDesktop), null);

        /// <summary>True while the toolbar lies in a view that hosts it, such as a flyout.</summary>
        internal bool isHost;

        /// <summary>The icons of the saved stamps and signatures.</summary>
        internal StackLayout? stampStackLayout;

        internal StackLayout? signatureStackLayout;

        /// <summary>The stacks of the stamp and signature dialogs, set in from the toolbar's edges.</summary>
        internal View? stampStack;

        internal View? signatureStack;

        /// <summary>The signature dialog's choice of typed, drawn or uploaded signature.</summary>
        internal View? signatureOptions;

        /// <summary>The toolbar item that opens this toolbar from the scrollable toolbar.</summary>
        private SfToolbarItem? annotationToolbarItem;

        private View? unDoView;

        private View? reDoView;

        private View? moreOption;

        private View? closeItem;

        private bool isSignatureOpened;

        private bool isSignature;

        private bool isMaximum;

        /// <summary>The annotation a stamp dialog returns to when it closes; None for none.</summary>
        private AnnotationType stampAddMode;

        private int signatureCount;

        private int stampCount;

        /// <summary>The stamps saved on this device, by the order they were saved in.</summary>
        private readonly List<SignatureItem> deviceCustomStamps = new List<SignatureItem>();

        /// <summary>The typed or drawn signature of the open dialog.</summary>
        private SignatureItem customStamp = new SignatureItem();

        /// <summary>Raised, with this toolbar as sender, when an item is long pressed.</summary>
        internal event EventHandler<ToolbarLongPressEventArgs>? LongPressed;

        /// <summary>Raised, with this toolbar as sender, when an item is touched.</summary>
        internal event EventHandler<ToolbarTouchEventArgs>? Touch;

        /// <summary>The icon names of the items, by key.</summary>
        internal Dictionary<string, string> ToolbarIconsItems { get; set; }

        /// <summary>True once the more option has been long pressed.</summary>
        internal bool HasLongPressedMoreOption { get; set; }

        /// <summary>True while the toolbar shows every annotation tool at once.</summary>
        internal bool IsAggregateToolbarEnabled { get; set; }

        /// <summary>The style of the font size list.</summary>
        private Style? BodyLabel => DynamicResourceExt.GetStyle(nameof(this.BodyLabel));

        private AnnotationToolbarHelper toolbarHelper => this.pdfViewer.AnnotationToolbarHelper;

        /// <summary>Takes the viewer's scrollable toolbar out of this toolbar.</summary>
        private void RemoveScrollableToolbarItem()
        {
            this.Remove(this.pdfViewer._scrollableToolbar);
        }

        /// <summary>Puts the viewer's scrollable toolbar into this toolbar, once.</summary>
        private void AddScrollableToolbarItem()
        {
            if (!this.Contains(this.pdfViewer._scrollableToolbar))
            {
                this.Add(this.pdfViewer._scrollableToolbar);
            }
        }

        /// <summary>Picks the tool, turns annotation mode on with it and shows the tool's toolbar.</summary>
        private void EnableAnnotationMode(AnnotationType annotationType, bool isSignature = false)
        {
            this.isSignature = isSignature;
            this.toolbarHelper.AnnotationType = annotationType;
            this.SwitchAnnotationMode(true);
            this.pdfViewer.ShowAnnotationKindToolbar(annotationType);
        }

        /// <summary>Turns the viewer's mode to the picked tool, or off with the tool cleared.</summary>
        private void SwitchAnnotationMode(bool isEnabled)
        {
            if (!isEnabled)
            {
                this.toolbarHelper.AnnotationType = AnnotationType.None;
            }

            this.pdfViewer.SetAnnotationMode(this.toolbarHelper.AnnotationType);
        }

        /// <summary>Removes the selected annotation from the document, unless it is locked.</summary>
        private void DeleteAnnotation()
        {
            this.pdfViewer.DeleteSelectedAnnotation();
        }

        /// <summary>Shows an entry for a typed signature; saving needs some text.</summary>
        private void typeSignature_Clicked()
        {
            var entry = new Entry() { Placeholder = this.signatureText };
            entry.TextChanged += (sender, e) =>
            {
                this.customStamp.TextSignature = e.NewTextValue;
                this.pdfViewer.signatureButtons.EnableSaveButton(!string.IsNullOrEmpty(e.NewTextValue));
            };
            this.pdfViewer.signatureGrid.Children.Add(entry);
            this.pdfViewer.clearView.IsVisible = false;
        }

        /// <summary>Shows the pad to draw a signature on, with its clear button; a stroke allows saving.</summary>
        private void drawSignature_Clicked()
        {
            this.pdfViewer.signatureView.DragInteraction -= this.SignatureView_DragInteraction;
            this.pdfViewer.signatureView.DragInteraction += this.SignatureView_DragInteraction;
            this.pdfViewer.signatureGrid.Children.Add(this.pdfViewer.signatureView);
            this.pdfViewer.clearView.IsVisible = true;
        }

        private void SignatureView_DragInteraction(object? sender, TouchEventArgs e)
        {
            this.pdfViewer.signatureButtons.EnableSaveButton(true);
        }

        /// <summary>Lets the user pick an image and shows it as the signature.</summary>
        private async Task uploadImageSignature_Clicked()
        {
            var file = await FilePicker.Default.PickAsync(new PickOptions() { FileTypes = FilePickerFileType.Images });
            if (file != null)
            {
                this.pdfViewer.signatureGrid.Children.Add(new Image() { Source = ImageSource.FromFile(file.FullPath) });
                this.pdfViewer.signatureButtons.EnableSaveButton(true);
            }
        }

        /// <summary>Takes the strokes of the custom stamp settings as the dialog's signature.</summary>
        private void AddCustomStamps()
        {
            this.customStamp.SignaturePaths = this.pdfViewer.CustomStampSettings.SignaturePaths.ToList();
        }

        /// <summary>Saves a copy of the dialog's signature on this device, at the index.</summary>
        private void AddDeviceCustomStamp(int index)
        {
            var stamp = new SignatureItem()
            {
                SignaturePaths = this.customStamp.SignaturePaths.ToList(),
                TextSignature = this.customStamp.TextSignature,
            };
            this.deviceCustomStamps.Insert(Math.Min(index, this.deviceCustomStamps.Count), stamp);
        }

        /// <summary>
        /// Adds an icon made of the shapes to the stamp icons ("Stamp") or the signature icons; a new
        /// icon goes first.
        /// </summary>
        private void AddImageIcon(List<Shape> shapes, bool isNew, string iconType)
        {
            var icon = new Grid() { WidthRequest = 40, HeightRequest = 40 };
            foreach (var shape in shapes)
            {
                icon.Add(shape);
            }

            var layout = iconType == "Stamp" ? this.stampStackLayout : this.signatureStackLayout;
            if (layout != null)
            {
                if (isNew)
                {
                    layout.Insert(0, icon);
                }
                else
                {
                    layout.Add(icon);
                }
            }
        }

        /// <summary>Lets the stamp and signature stacks follow the margin of this toolbar.</summary>
        internal void RegisterToggled()
        {
            this.PropertyChanged -= this.StampMoreOptionLayoutViewDesktop_PropertyChanged;
            this.PropertyChanged += this.StampMoreOptionLayoutViewDesktop_PropertyChanged;
            this.ClearButtonHighlights();
        }
    }
}

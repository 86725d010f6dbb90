using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// A list box on the page: a tap on a row selects its item alone, or, where several may be
    /// selected, adds it to the selection or takes it out.
    /// </summary>
    internal class ListBoxFormWidgetView : ListBoxWidgetView
    {
        internal ListBoxFormWidgetView(FormWidget widget)
            : base(widget)
        {
        }

        internal override void OnTap(Point tapPoint)
        {
            var listBox = (ListBoxFormField)this.Widget.Field;
            var viewer = this.GetViewer();
            int index = (int)((viewer.FormTouchPoint.Y - this.Frame.Y) / listBox.ItemHeight);
            if (listBox.ReadOnly || index < 0 || index >= listBox.Items.Count)
            {
                return;
            }

            var selected = listBox.SelectedItems?.ToList() ?? new List<string>();
            string item = listBox.Items[index];
            if (!listBox.IsMultiSelect)
            {
                selected = new List<string> { item };
            }
            else if (!selected.Remove(item))
            {
                selected.Add(item);
            }

            listBox.SelectedItems = new ObservableCollection<string>(listBox.Items.Where(selected.Contains));
        }
    }

    /// <summary>
    /// A signature field on the page: a tap opens the signature dialog to sign it.
    /// </summary>
    internal class SignatureWidgetView : FormWidgetView
    {
        internal SignatureWidgetView(FormWidget widget)
            : base(widget)
        {
        }

        internal override void OnTap(Point tapPoint)
        {
            if (!this.Widget.Field.ReadOnly)
            {
                this.GetViewer().ShowSignatureDialog(this.Widget);
            }
        }
    }

    /// <summary>
    /// The dialog a signature is drawn in: its pad, and buttons to clear it, to cancel, and to
    /// create the signature from the strokes drawn.
    /// </summary>
    internal class SignatureFieldDialog : Grid, IIntegratedSigatureDialog, ISignatureCreateView
    {
        private EventHandler? signatureCreated;

        private EventHandler? closeRequested;

        internal SignatureFieldDialog()
        {
            this.BackgroundColor = Colors.White;
            this.HorizontalOptions = LayoutOptions.Center;
            this.VerticalOptions = LayoutOptions.Center;
            this.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
            this.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
            this.Add(this.Pad, 0, 0);
            this.Add(new HorizontalStackLayout { this.ClearButton, this.CancelButton, this.CreateButton }, 0, 1);
            this.ClearButton.Clicked += (sender, e) => ((ISignatureCreateView)this).Reset();
            this.CancelButton.Clicked += (sender, e) => this.closeRequested?.Invoke(this, EventArgs.Empty);
            this.CreateButton.Clicked += (sender, e) =>
            {
                // Nothing is created until a stroke is drawn; the dialog then closes.
                if (this.Pad.SignaturePaths.Count > 0)
                {
                    this.signatureCreated?.Invoke(this, EventArgs.Empty);
                    this.closeRequested?.Invoke(this, EventArgs.Empty);
                }
            };
        }

        event EventHandler? IIntegratedSigatureDialog.SignatureCreated
        {
            add => this.signatureCreated += value;
            remove => this.signatureCreated -= value;
        }

        event EventHandler? IIntegratedSigatureDialog.CloseRequested
        {
            add => this.closeRequested += value;
            remove => this.closeRequested -= value;
        }

        /// <summary>The pad the signature is drawn on.</summary>
        internal SignaturePadView Pad { get; } = new SignaturePadView { WidthRequest = 300, HeightRequest = 120 };

        internal Button ClearButton { get; } = new Button { Text = "Clear" };

        internal Button CancelButton { get; } = new Button { Text = "Cancel" };

        internal Button CreateButton { get; } = new Button { Text = PdfViewerResourceManager.GetString("SaveText") };

        void ISignatureCreateView.Reset() => this.Pad.Clear();

        SignatureItem ISignatureCreateView.GetSignatureItem() => new SignatureItem { SignaturePaths = this.Pad.SignaturePaths.ToList() };
    }
}

// The layout of the editor's toolbars and the option views of their items (crop, effect and
// annotation options), as the toolbar files use them: each toolbar of the editor is a row (or a
// column) of its items at its side of the editor, the footer items a row of their own; choosing an
// item shows its sub toolbars and asks the editor to run it.
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>Lays the editor's toolbar views out; an update lays them out again.</summary>
    internal class ToolbarLayout : ImageEditorLayoutBase
    {
        private readonly SfImageEditor imageEditor;

        internal ToolbarLayout(SfImageEditor imageEditor)
        {
            this.imageEditor = imageEditor;
            this.ZIndex = 1;
        }

        internal void UpdateLayout() => ((IView)this).InvalidateMeasure();

        /// <summary>Makes the views of the editor's toolbars and footer items again.</summary>
        internal void UpdateToolbars()
        {
            this.Children.Clear();
            foreach (ImageEditorToolbar toolbar in this.imageEditor.Toolbars ?? [])
            {
                this.AddToolbar(toolbar, true);
            }

            if (this.imageEditor.ToolbarSettings.FooterToolbarItems.Count > 0)
            {
                this.AddToolbar(new ImageEditorToolbar() { Name = "FooterItems", IsVisible = true, Position = ToolbarPosition.Bottom, ToolbarItems = [.. this.imageEditor.ToolbarSettings.FooterToolbarItems] }, true);
            }

            this.UpdateLayout();
        }

        protected override void OnHandlerChanged()
        {
            base.OnHandlerChanged();
            if (this.Handler != null)
            {
                this.UpdateToolbars();
            }
        }

        private void AddToolbar(ImageEditorToolbar toolbar, bool isMain)
        {
            bool isVertical = toolbar.Orientaion == ToolbarOrientation.Vertical;
            StackLayout row = new StackLayout()
            {
                Orientation = isVertical ? StackOrientation.Vertical : StackOrientation.Horizontal,
                Spacing = 8,
                IsVisible = isMain && toolbar.IsVisible,
                Background = this.imageEditor.ToolbarSettings.Background,
                HorizontalOptions = toolbar.Position switch { ToolbarPosition.Left => LayoutOptions.Start, ToolbarPosition.Right => LayoutOptions.End, _ => LayoutOptions.Fill },
                VerticalOptions = toolbar.Position switch { ToolbarPosition.Top => LayoutOptions.Start, ToolbarPosition.Bottom => LayoutOptions.End, _ => LayoutOptions.Fill },
            };
            row.SetValue(isVertical ? WidthRequestProperty : HeightRequestProperty, toolbar.Size);
            toolbar.ToolbarView = row;
            foreach (IImageEditorToolbarItem item in toolbar.ToolbarItems ?? [])
            {
                IEnumerable<ImageEditorToolbarItem> items = item is ImageEditorToolbarGroupItem group ? group.Items ?? [] : [(ImageEditorToolbarItem)item];
                foreach (ImageEditorToolbarItem toolbarItem in items)
                {
                    row.Children.Add(this.CreateItemView(toolbarItem));
                    foreach (ImageEditorToolbar subToolbar in toolbarItem.SubToolbars ?? [])
                    {
                        this.AddToolbar(subToolbar, false);
                    }
                }
            }

            this.Children.Add(row);
        }

        private SfToolbarItem CreateItemView(ImageEditorToolbarItem item)
        {
            item.View ??= new ImageEditorOptionView() { Text = string.IsNullOrEmpty(item.Text) ? item.Name : item.Text, IconColor = this.imageEditor.ToolbarSettings.IconColor };
            item.View.IsVisible = item.IsVisible;
            item.View.IsEnabled = item.IsEnabled;
            (item.View.Parent as SfToolbarItem)?.Content = null;
            SfToolbarItem view = new SfToolbarItem() { Content = item.View };
            view.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => this.Choose(item)) });
            item.ToolbarItem = view;
            return view;
        }

        /// <summary>Selects the item, shows its sub toolbars in place of others, and asks the editor to run it.</summary>
        private void Choose(ImageEditorToolbarItem item)
        {
            if (!item.IsEnabled || !item.IsVisible)
            {
                return;
            }

            foreach (ImageEditorToolbarItem other in this.imageEditor.Toolbars?.SelectMany(toolbar => toolbar.GetToolbarItems()) ?? [])
            {
                other.ToolbarItem?.Unselect();
                foreach (ImageEditorToolbar subToolbar in other.SubToolbars ?? [])
                {
                    subToolbar.IsVisible = other == item;
                }
            }

            item.ToolbarItem?.Select();
            ((IImageEditor)this.imageEditor).InvokeToolbarItemSelected(item.Name!, item);
        }
    }

    /// <summary>The view of a toolbar item that shows an option by its icon.</summary>
    internal class ImageEditorOptionView : Label
    {
        internal Color? IconColor
        {
            get => this.TextColor;
            set => this.TextColor = value;
        }
    }

    internal class ImageEditorCropOption : ImageEditorOptionView
    {
    }

    internal class ImageEditorEffectOption : ImageEditorOptionView
    {
    }

    internal class ImageEditorAnnotationOption : ImageEditorOptionView
    {
    }
}

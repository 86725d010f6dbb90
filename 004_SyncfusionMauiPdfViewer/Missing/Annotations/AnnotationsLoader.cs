using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using Microsoft.Maui.Graphics;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;
using RectangleF = Syncfusion.Drawing.RectangleF;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class AnnotationsLoader
    {
        /// <summary>
        /// Text markup is kept apart because LoadTextMarkup loads it by itself, and LoadAnnotations
        /// skips it.
        /// </summary>
        private static readonly string[] TextMarkupSubtypes = { "Highlight", "Underline", "StrikeOut", "Squiggly" };

        /// <summary>Kinds of the page's annotations that are shown some other way: links, pop-ups and widgets.</summary>
        private static readonly string[] OtherSubtypes = { "Link", "Popup", "Widget" };

        /// <summary>
        /// Loads the page's annotations, but for its text markup, into <see cref="Annotations"/> and
        /// onto the page; kinds the viewer does not show are kept to be preserved.
        /// </summary>
        private void LoadAnnotations(PdfLoadedPage loadedPage, int pageNumber)
        {
            foreach (var pdfAnnotation in loadedPage.Annotations.ToList())
            {
                string subtype = pdfAnnotation.GetSubtype();
                // Both text markup and links, pop-ups and widgets are skipped here. Everything
                // else goes to LoadAnnotation, which sets aside the kinds it cannot make.
                if (!TextMarkupSubtypes.Contains(subtype) && !OtherSubtypes.Contains(subtype))
                {
                    this.LoadAnnotation(pdfAnnotation, pageNumber);
                }
            }
        }

        /// <summary>Loads the text markup annotations of the page.</summary>
        private void LoadTextMarkup(int pageNumber)
        {
            // Page numbers count from 1. With no document loaded, the page has no annotations.
            var loadedPage = this.documentManager.LoadedDocument?.Pages[pageNumber - 1];
            foreach (var pdfAnnotation in loadedPage?.Annotations.ToList() ?? new List<PdfAnnotation>())
            {
                if (TextMarkupSubtypes.Contains(pdfAnnotation.GetSubtype()))
                {
                    this.LoadAnnotation(pdfAnnotation, pageNumber);
                }
            }
        }

        /// <summary>
        /// Loads one annotation of the document: again from the map when it was loaded before, else as
        /// a new annotation of its kind.
        /// </summary>
        private void LoadAnnotation(PdfAnnotation pdfAnnotation, int pageNumber)
        {
            // Looking the annotation up by its document object lets a page that is loaded again
            // reuse its annotation. The search walks the whole map.
            var annotation = this.PdfAnnotationMap.FirstOrDefault(entry => entry.Value == pdfAnnotation).Key ?? this.CreateAnnotation(pdfAnnotation, pageNumber);
            if (annotation == null)
            {
                // The list is made on first need. The Contains check keeps each unsupported
                // annotation once, however often its page loads.
                this.unsupportedPdfAnnotations ??= new List<PdfAnnotation>();
                if (!this.unsupportedPdfAnnotations.Contains(pdfAnnotation))
                {
                    this.unsupportedPdfAnnotations.Add(pdfAnnotation);
                }

                return;
            }

            // An annotation found again in the map is already listed, so it is not added twice.
            if (!this.Annotations.Contains(annotation))
            {
                this.Annotations.Add(annotation);
            }

            // With no page view, or no annotation container on it, the annotation is listed but
            // not shown.
            this.documentManager.Pages.FirstOrDefault(page => page.PageNumber == pageNumber)?.Children.OfType<AnnotationContainerExt>().FirstOrDefault()?.ShowAnnotation(annotation);
        }

        /// <summary>
        /// The viewer's annotation for the document's one, with its appearance, names and flags; null for
        /// a kind the viewer does not show.
        /// </summary>
        private Annotation CreateAnnotation(PdfAnnotation pdfAnnotation, int pageNumber)
        {
            var box = pdfAnnotation.Bounds;
            var bounds = new RectF(box.X, box.Y, box.Width, box.Height);
            var textBounds = pdfAnnotation.GetTextBounds().Select(r => new RectF(r.X, r.Y, r.Width, r.Height)).ToList();
            var vertices = pdfAnnotation.GetVertices();

            // The kinds whose constructors leave the bounds to be set take the document's rectangle.
            Annotation WithBounds(Annotation created)
            {
                created.bounds = bounds;
                return created;
            }

            // Subtypes are matched case-sensitively, so "PolyLine" must be written just so.
            Annotation annotation = pdfAnnotation.GetSubtype() switch
            {
                "Ink" => new InkAnnotation(pdfAnnotation.GetInkList(), pageNumber) { BorderWidth = pdfAnnotation.GetBorderWidth() },
                "Line" => new LineAnnotation(pdfAnnotation.GetLinePoints() ?? new[] { bounds.Left, bounds.Top, bounds.Right, bounds.Bottom }, pageNumber, pdfAnnotation.GetLineEnding() == "None" ? LineEndingStyle.None : LineEndingStyle.Open) { BorderWidth = pdfAnnotation.GetBorderWidth() },
                "Polygon" => new PolygonAnnotation(Enumerable.Range(0, vertices.Count / 2).Select(i => new PointF(vertices[2 * i], vertices[(2 * i) + 1])).ToList(), pageNumber) { BorderWidth = pdfAnnotation.GetBorderWidth() },
                "PolyLine" => new PolylineAnnotation(Enumerable.Range(0, vertices.Count / 2).Select(i => new PointF(vertices[2 * i], vertices[(2 * i) + 1])).ToList(), pageNumber, pdfAnnotation.GetBorderWidth()),
                "Square" => WithBounds(new SquareAnnotation(bounds, pageNumber) { BorderWidth = pdfAnnotation.GetBorderWidth() }),
                "Circle" => new CircleAnnotation(bounds, pageNumber) { BorderWidth = pdfAnnotation.GetBorderWidth() },
                "FreeText" => new FreeTextAnnotation(pdfAnnotation.Text ?? string.Empty, pageNumber, bounds) { BorderWidth = pdfAnnotation.GetBorderWidth(), FontSize = pdfAnnotation.GetFontSize() },
                "Highlight" => new HighlightAnnotation(pageNumber, textBounds, bounds),
                "Underline" => WithBounds(new UnderlineAnnotation(pageNumber, textBounds, bounds)),
                "StrikeOut" => WithBounds(new StrikeOutAnnotation(pageNumber, textBounds, bounds)),
                "Squiggly" => WithBounds(new SquigglyAnnotation(pageNumber, textBounds, bounds)),
                "Stamp" when pdfAnnotation is PdfLoadedRubberStampAnnotation stamp => WithBounds(new StampAnnotation(bounds, pageNumber, stamp)),
                "Text" => WithBounds(new StickyNoteAnnotation(pageNumber, bounds, pdfAnnotation.Text ?? string.Empty, Enum.TryParse<StickyNoteIcon>(pdfAnnotation.GetIconName(), out var icon) ? icon : StickyNoteIcon.Note)),
                _ => null,
            };

            if (annotation == null)
            {
                return null;
            }

            annotation.PageNumber = pageNumber;
            annotation.Color = pdfAnnotation.GetColor();
            annotation.FillColor = pdfAnnotation.GetInteriorColor();
            annotation.Opacity = pdfAnnotation.GetOpacity();
            annotation.Author = pdfAnnotation.Author;
            annotation.Subject = pdfAnnotation.GetSubject();
            // A nameless annotation gets a new GUID name, so every loaded annotation has a name.
            annotation.Name = pdfAnnotation.GetName() ?? PdfViewerUtils.GetGuidName(Guid.NewGuid());
            annotation.Hidden = pdfAnnotation.IsHidden();
            annotation.IsLocked = pdfAnnotation.IsLocked();
            annotation.DateTime = pdfAnnotation.GetModifiedDate();
            annotation.Source = AnnotationSource.Document;
            annotation.IsModified = false;
            // The handlers are attached only after the values are copied, so loading does not
            // count as a change.
            annotation.PropertyChanged += this.Annotation_PropertyChanged;
            annotation.PropertyChanged += this.LoadedAnnotation_PropertyChanged;
            // The map ties the annotation to its document object. Export uses it to rewrite that
            // object instead of adding a new one.
            this.PdfAnnotationMap[annotation] = pdfAnnotation;
            return annotation;
        }

        /// <summary>A change to a loaded annotation makes it differ from the document.</summary>
        private void LoadedAnnotation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Selection, view and dirty-view changes are display state, not content, so they leave
            // the annotation unmodified.
            if (sender is Annotation annotation && e.PropertyName is not (nameof(Annotation.IsSelected) or nameof(Annotation.View) or nameof(Annotation.MarkAnnotationViewDirty)))
            {
                annotation.IsModified = true;
            }
        }

        /// <summary>
        /// Loads the document's form fields into <see cref="FormFields"/>, in the form's order, once for
        /// each document.
        /// </summary>
        private void LoadFormFields(PdfLoadedDocument document)
        {
            // The same document is loaded once. A document without fields is read again on each
            // call, because the count stays zero.
            if (this.pdfLoadedDocument == document && this.FormFields.Count > 0)
            {
                return;
            }

            this.pdfLoadedDocument = document;
            // The old fields are unhooked so that they no longer raise events into this loader.
            foreach (var oldField in this.FormFields)
            {
                oldField.PropertyChanged -= this.FormField_PropertyChanged;
                oldField.FormFieldFocusChanged -= this.FormField_FormFieldFocusChanged;
            }

            this.FormFields.Clear();
            foreach (var loadedField in document.Form?.Fields ?? Enumerable.Empty<PdfLoadedField>())
            {
                // The field's page index counts from 0, and form fields count pages from 1.
                var formField = CreateFormField(loadedField, loadedField.GetPageIndex() + 1);
                formField.PropertyChanged += this.FormField_PropertyChanged;
                formField.FormFieldFocusChanged += this.FormField_FormFieldFocusChanged;
                this.FormFields.Add(formField);
            }
        }

        /// <summary>Writes the values of the form fields into the document.</summary>
        private void SaveForm()
        {
            foreach (var formField in this.FormFields)
            {
                formField.Save();
            }
        }

        /// <summary>
        /// Takes the annotations the user deleted out of the document. The annotations the viewer does
        /// not show were never loaded, so they stay in the document as they are.
        /// </summary>
        private void PreserveUnsupportedAnnotations()
        {
            // The list is replaced on each call, so it only holds the annotations removed by this
            // call.
            this.removedPdfAnnotations = new List<PdfAnnotation>();
            // The snapshot is needed because the map loses entries inside the loop. A map entry
            // whose annotation is no longer listed was deleted by the user.
            foreach (var entry in this.PdfAnnotationMap.Where(entry => !this.Annotations.Contains(entry.Key)).ToList())
            {
                this.pdfLoadedDocument.Pages[entry.Key.PageNumber - 1].Annotations.Remove(entry.Value);
                this.removedPdfAnnotations.Add(entry.Value);
                this.PdfAnnotationMap.Remove(entry.Key);
            }
        }

        /// <summary>
        /// Writes the annotations into the document: new ones are added to their pages, loaded ones are
        /// rewritten when they were changed.
        /// </summary>
        private void ExportAnnotationsToPdfObject(CancellationToken cancellationToken)
        {
            // Form field annotations are left out here. Their values are written by SaveForm.
            foreach (var annotation in this.Annotations.Where(annotation => annotation is not FormFieldAnnotation).ToList())
            {
                cancellationToken.ThrowIfCancellationRequested();
                // A loaded, unchanged annotation is left in the document as it is. An annotation
                // not in the map has a null document object and is added below.
                if (this.PdfAnnotationMap.TryGetValue(annotation, out var pdfAnnotation) && !annotation.IsModified)
                {
                    continue;
                }

                // Bounds that come from points are widened by half the stroke, so the rectangle holds the stroke.
                float halfStroke = annotation switch
                {
                    InkAnnotation ink => ink.BorderWidth / 2,
                    LineAnnotation or PolygonAnnotation => ((ShapeAnnotation)annotation).BorderWidth / 2,
                    _ => 0,
                };
                // For example, bounds of 10, 10, 100, 50 with a stroke width of 4 become 8, 8,
                // 104, 54.
                var bounds = new RectangleF(annotation.Bounds.X - halfStroke, annotation.Bounds.Y - halfStroke, annotation.Bounds.Width + (2 * halfStroke), annotation.Bounds.Height + (2 * halfStroke));
                if (pdfAnnotation == null)
                {
                    // Page numbers count from 1. The map entry makes a later export rewrite this
                    // object instead of adding it again.
                    pdfAnnotation = this.pdfLoadedDocument.Pages[annotation.PageNumber - 1].AddAnnotation(PdfSubtype(annotation), bounds);
                    this.PdfAnnotationMap[annotation] = pdfAnnotation;
                }

                pdfAnnotation.Bounds = bounds;
                pdfAnnotation.SetColor(annotation.Color);
                pdfAnnotation.SetInteriorColor(annotation.FillColor);
                pdfAnnotation.SetOpacity(annotation.Opacity);
                pdfAnnotation.Author = annotation.Author;
                pdfAnnotation.SetSubject(annotation.Subject);
                // A generated name is stored back on the annotation, so later exports keep the
                // same name.
                pdfAnnotation.SetName(annotation.Name ??= PdfViewerUtils.GetGuidName(Guid.NewGuid()));
                pdfAnnotation.SetHidden(annotation.Hidden);
                pdfAnnotation.SetLocked(annotation.IsLocked);
                // PDF date form: "D:" followed by 14 digits of local time, with no offset.
                pdfAnnotation.SetModifiedDate(DateTime.Now.ToString("'D:'yyyyMMddHHmmss", CultureInfo.InvariantCulture));
                switch (annotation)
                {
                    case InkAnnotation ink:
                        pdfAnnotation.SetInkList(ink.PointsCollection);
                        pdfAnnotation.SetBorderWidth(ink.BorderWidth);
                        break;
                    case LineAnnotation line:
                        pdfAnnotation.SetLinePoints(line.Points);
                        pdfAnnotation.SetLineEnding(line.LineEndingStyle == LineEndingStyle.Open ? "OpenArrow" : "None");
                        pdfAnnotation.SetBorderWidth(line.BorderWidth);
                        break;
                    case PolygonAnnotation polygon:
                        pdfAnnotation.SetVertices(polygon.Points.SelectMany(point => new[] { point.X, point.Y }).ToList());
                        pdfAnnotation.SetBorderWidth(polygon.BorderWidth);
                        break;
                    case PolylineAnnotation polyline:
                        pdfAnnotation.SetVertices(polyline.Points.SelectMany(point => new[] { point.X, point.Y }).ToList());
                        pdfAnnotation.SetBorderWidth(polyline.BorderWidth);
                        break;
                    // Circles, squares and other shapes carry only their border width.
                    case ShapeAnnotation shape:
                        pdfAnnotation.SetBorderWidth(shape.BorderWidth);
                        break;
                    case FreeTextAnnotation freeText:
                        pdfAnnotation.Text = freeText.Text;
                        pdfAnnotation.SetFontAppearance((float)freeText.FontSize, freeText.Color);
                        pdfAnnotation.SetBorderWidth(freeText.BorderWidth);
                        break;
                    case TextMarkupAnnotation:
                        pdfAnnotation.SetTextBounds(AnnotationGeometry.TextBounds(annotation).Select(r => new RectangleF(r.X, r.Y, r.Width, r.Height)).ToList());
                        break;
                    case StickyNoteAnnotation note:
                        pdfAnnotation.Text = note.Text;
                        pdfAnnotation.SetIconName(note.Icon.ToString());
                        break;
                    // A custom stamp keeps its icon as it is in the document.
                    case StampAnnotation stamp when !stamp.IsCustomStamp:
                        pdfAnnotation.SetIconName(stamp.StampType.ToString());
                        break;
                }

                annotation.IsModified = false;
            }
        }

        /// <summary>The document's outline becomes the custom bookmarks.</summary>
        private void GetLoadedCustomBookmarks()
        {
            this.pdfLoadedDocument = this.documentManager.LoadedDocument;
            if (this.pdfLoadedDocument != null)
            {
                this.AssignCustomBookmark(this.pdfLoadedDocument.Bookmarks.Select(bookmark => new Bookmark(bookmark)).ToList());
            }
        }

        /// <summary>Writes the bookmarks, and theirs in turn, below the parent bookmark of the outline.</summary>
        private void AddCustomBookMark(List<Bookmark> bookmarks, PdfBookmark parent)
        {
            foreach (var child in bookmarks)
            {
                var bookmark = parent.Add(child.Title);
                if (child.Destination != null)
                {
                    // A bookmark's page index counts from 0, unlike an annotation's page number.
                    bookmark.Destination = new PdfDestination(this.pdfLoadedDocument.Pages[child.Destination.PageIndex], new Syncfusion.Drawing.PointF(child.Destination.Location.X, child.Destination.Location.Y));
                }

                bookmark.Color = child.Color;
                // Any style other than bold or italic is written as regular.
                bookmark.TextStyle = child.TextStyle == BookmarkStyle.Bold ? PdfTextStyle.Bold : child.TextStyle == BookmarkStyle.Italic ? PdfTextStyle.Italic : PdfTextStyle.Regular;
                // Child bookmarks are written under the new entry, to the depth of the nesting.
                this.AddCustomBookMark(child.ChildBookmarks, bookmark);
            }
        }

        /// <summary>The /Subtype an annotation is written with.</summary>
        private static string PdfSubtype(Annotation annotation) => annotation switch
        {
            InkAnnotation => "Ink",
            LineAnnotation => "Line",
            PolygonAnnotation => "Polygon",
            PolylineAnnotation => "PolyLine",
            CircleAnnotation => "Circle",
            FreeTextAnnotation => "FreeText",
            HighlightAnnotation => "Highlight",
            UnderlineAnnotation => "Underline",
            StrikeOutAnnotation => "StrikeOut",
            SquigglyAnnotation => "Squiggly",
            StampAnnotation => "Stamp",
            StickyNoteAnnotation => "Text",
            _ => "Square",
        };
    }
}

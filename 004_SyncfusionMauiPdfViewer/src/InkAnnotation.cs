using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Graphics;
using Syncfusion.Pdf;

namespace Syncfusion.Maui.PdfViewer
{
	/// <summary>
	/// The InkAnnotation class represents an ink annotation that can be added to a PDF document.
	/// </summary>
	public partial class InkAnnotation : Annotation
	{
        #region Fields

        /// <summary>
        /// Represent the points collection of the ink.
        /// </summary>
        private List<List<float>> pointsCollection;

        /// <summary>
        /// Gets or sets the current border width.
        /// </summary>
        private float borderWidth;

        /// <summary>
        /// Represent the initial border width.
        /// </summary>
        private float initialBorderWidth;

        /// <summary>
        /// Update the canTransformPoints value to true or false.
        /// </summary>
        private bool canTransformPoints = false;

        /// <summary>
        /// Gets or sets a value indicating whether the ink annotation belongs to signature field.
        /// </summary>
        private bool isFormFieldSignature = false;

        /// <summary>
        /// Gets or sets a value indicating whether the ink annotation is on readonly signature field.
        /// </summary>
        private bool isOnReadOnlySignatureField = false;

        /// <summary>
        /// Gets or sets a value indicating whether the ink annotation is representing a signature.
        /// </summary>
        private bool isSignature = false;

        /// <summary>
        /// Represent the initial points collection of the ink.
        /// </summary>
        private List<List<float>> initialPoints;

        #endregion

        #region constructor 

        /// <summary>
        /// Initializes a new instance of the <see cref="InkAnnotation"/> class.
        /// </summary>
        /// <param name="thickness">Represent the thickness of the ink annotation</param>
        /// <param name="inkPoints">Represent the points collection of the ink annotation</param>
        /// <param name="pageNumber">Represent the page index to which the ink annotation added</param>
        /// <param name="pageHeight">Represent the page height to calculate the points collection</param>
        internal InkAnnotation(int thickness, List<List<float>> inkPoints, int pageNumber, float pageHeight) : base()
        {
            // Points are converted with the page height first. SetBoundsFromPointsCollection at
            // the end reads the converted collection, so it must stay last.
            this.SetPointsCollection(inkPoints, pageHeight);
            // Thickness is applied after the points and does not shift them, unlike SetThickness.
            this.BorderWidth = thickness;
            this.PageNumber = pageNumber;
            this.SetBoundsFromPointsCollection(this.pointsCollection);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InkAnnotation"/> class.
        /// </summary>
        /// <param name="inkPoints">Represent the points collection of the ink annotation</param>
        /// <param name="thickness">Represent the thickness of the ink annotation</param>
        /// <param name="state">Indicates the state of the annotation.</param>
        internal InkAnnotation(List<List<float>> inkPoints, float thickness, InkState state = InkState.Dry)
		{
			// As in the other constructors, the bounds are derived only after the points are
			// stored.
			this.SetPointsCollection(inkPoints);
			this.BorderWidth = thickness;
            this.SetBoundsFromPointsCollection(this.pointsCollection);
            this.State = state;
            // Any state other than Dry marks the annotation as modified from the start.
            if (this.State != InkState.Dry)
            {
                this.IsModified = true;
            }
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="InkAnnotation"/> class.
        /// </summary>
        /// <param name="pointsCollection">Represent the points collection of the ink annotation</param>
        /// <param name="pageNumber">Represent the page number to which the ink annotation added</param>
        public InkAnnotation(List<List<float>> pointsCollection, int pageNumber) : base()
		{
			this.SetPointsCollection(pointsCollection);
			this.PageNumber = pageNumber;
			this.SetBoundsFromPointsCollection(this.pointsCollection);
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="InkAnnotation"/> class.
        /// </summary>
        /// <param name="pointsCollection">Represent the points collection of the ink annotation</param>
        internal InkAnnotation(List<List<float>> pointsCollection) : base()
        {
            // The caller's list is stored without conversion and without a copy, so later edits to
            // it change this annotation's points.
            this.pointsCollection = pointsCollection;
            this.SetBoundsFromPointsCollection(this.pointsCollection);
        }

        #endregion

        #region Properties


        /// <summary>
        /// Indicates whether the Ink points changed or not
        /// </summary>
        internal List<List<float>> InitialPoints
        {
            get
            {
                return this.initialPoints;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to move or rotate the ink annotation
        /// </summary>
        internal bool CanTransformPoints
        {
            set
            {
                this.canTransformPoints = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the ink annotation belongs to signature field or not.
        /// </summary>
        internal bool IsFormFieldSignature
        {
            set
            {
                this.isFormFieldSignature = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the ink annotation is on readonly signature field or not.
        /// </summary>
        internal bool IsOnReadOnlySignatureField
        {
            set
            {
                this.isOnReadOnlySignatureField = value;
            }
        }

        /// <summary>
		/// Gets or sets a value indicating whether the ink annotation is representing a signature.
		/// </summary>
		public bool IsSignature
		{
			set
			{
                this.isSignature = value;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="Bounds"/> for InkAnnotation.
		/// </summary>
		public Microsoft.Maui.Graphics.RectF Bounds
		{
			get
			{
				return this.bounds;
			}

			set
			{
				this.bounds = value;
                // UpdateOffset runs before the notification, so listeners see the offset already
                // updated.
                this.UpdateOffset();
				this.OnPropertyChanged("Bounds");
			}
		}

		public float BorderWidth
		{
            set
            {
                this.borderWidth = value;
                this.OnPropertyChanged("BorderWidth");
            }

			get
			{
				return this.borderWidth;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="PointsCollection"/> for InkAnnotation.
		/// </summary>
		public List<List<float>> PointsCollection
		{
			get
			{
				return this.pointsCollection;
			}

			// The bounds are not recomputed here; call SetBoundsFromPointsCollection when the
			// geometry changes.
			set
			{
				this.pointsCollection = value;
				this.OnPropertyChanged("PointsCollection");
			}
		}

        /// <summary>
        /// Gets or sets the InitialBounds.
        /// </summary>
        internal RectF InitialBounds { get; set; }

        /// <summary>
        /// Gets or sets the state of the annotation.
        /// </summary>
        internal InkState State { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Update the path bounds based on the annotation when thickness value changes
        /// </summary>
        /// <param name="oldThickness">Represent the old thickness value of inkAnnotation</param>
        /// <param name="newThickness">Represent the new thickness value of inkAnnotation</param>
        internal void UpdateBoundsWithThickness(float oldThickness, float newThickness)
        {
            // This does nothing when the thickness is unchanged or there are no strokes. Min below
            // throws InvalidOperationException if the strokes hold no coordinates at all.
            if (oldThickness != newThickness && this.pointsCollection.Any())
            {
                // Every coordinate moves by the thickness difference, or by half of it for a
                // signature. Example: going from 2 to 6 moves each point by 4, or by 2 for a
                // signature.
                float xmultiplier = this.isSignature ? (newThickness - oldThickness) / 2 : newThickness - oldThickness;
                float ymultiplier = this.isSignature ? (newThickness - oldThickness) / 2 : newThickness - oldThickness;

                var minX = this.pointsCollection.SelectMany(points => points.Where((value, index) => index % 2 == 0)).Min();
                var minY = this.pointsCollection.SelectMany(points => points.Where((value, index) => index % 2 != 0)).Min();

                for (int i = 0; i < this.pointsCollection.Count; i++)
                {
                    for (int j = 0; j < this.pointsCollection[i].Count; j++)
                    {
                        // Each stroke is a flat list of x,y pairs: even indices are x, odd indices
                        // are y.
                        this.pointsCollection[i][j] = this.pointsCollection[i][j] + (j % 2 == 0 ? xmultiplier : ymultiplier);
                    }
                }

                // The bounds are re-derived from the shifted points after BorderWidth is updated,
                // and Bounds is announced last so listeners read the new value.
                this.BorderWidth = newThickness;

                this.SetBoundsFromPointsCollection(this.pointsCollection);
                this.OnPropertyChanged("Bounds");
            }
        }

        /// <summary>
        /// Update the points collection of InkAnnotation when annotation bounds updated.
        /// </summary>
        /// <param name="newBounds">Represent the new bounds of InkAnnotation.</param>
        internal void TransformInkPointsOnBoundsChange(RectF newBounds)
        {
            // No transform runs while isBoundsChanging is set; the points and stored bounds then
            // stay as they are.
            if (!this.isBoundsChanging)
            {
                // Size changes are measured against InitialBounds, not against the previous
                // bounds.
                float pageHeightDiff = newBounds.Height - this.InitialBounds.Height;
                float pageWidthDiff = newBounds.Width - this.InitialBounds.Width;

				RectF oldBounds = this.bounds;

				// This is written to the field, so the property setter's UpdateOffset and Bounds
				// notification do not run.
				this.bounds = newBounds;

                // Floor makes a growth of under one unit count as no change, while any shrink
                // counts. Example: a width difference of 0.4 floors to 0, but one of -0.4 floors
                // to -1.
                if (Math.Floor(pageWidthDiff) != 0 || Math.Floor(pageHeightDiff) != 0 || (Math.Floor(oldBounds.X) != Math.Floor(newBounds.X) || Math.Floor(oldBounds.Y) != Math.Floor(newBounds.Y)))
                {
                    List<List<float>> collection = new List<List<float>>();

                    // Without canTransformPoints, the points are left alone and the bounds are
                    // re-derived from them.
                    if (this.canTransformPoints)
                    {
                        foreach (List<float> inkPointsValues in this.pointsCollection)
                        {
                            List<float> values = new List<float>();
                            for (int i = 0; i < inkPointsValues.Count; i++)
                            {
                                if (i % 2 == 0)
                                {
                                    // The pending moveX offset is added before scaling.
                                    var actualPoint = inkPointsValues[i] + this.moveX;
                                    if (pageWidthDiff != 0)
                                    {
                                        // Each x is scaled about the left edge of the new bounds.
                                        // Example: left 100, width 200, width difference 20 and x
                                        // 150 give 150 + 50 * 20 / 200 = 155.
                                        actualPoint = actualPoint + ((actualPoint - newBounds.X) * pageWidthDiff) / newBounds.Width;
                                    }
                                    else if (Math.Floor(oldBounds.X) != Math.Floor(newBounds.X))
                                    {
                                        actualPoint = actualPoint + newBounds.X - oldBounds.X;
                                    }

                                    values.Add(actualPoint);
                                }
                                else
                                {
                                    var actualPoint = inkPointsValues[i] + this.moveY;
                                    if (pageHeightDiff != 0)
                                    {
                                        // Each y gets the same scaling about the top edge, using
                                        // the height difference.
                                        actualPoint = actualPoint + ((actualPoint - newBounds.Y) * pageHeightDiff) / newBounds.Height;
                                    }
                                    else if (Math.Floor(oldBounds.Y) != Math.Floor(newBounds.Y))
                                    {
                                        actualPoint = actualPoint + newBounds.Y - oldBounds.Y;
                                    }

                                    values.Add(actualPoint);
                                }
                            }

                            collection.Add(values);
                        }

                        // The offsets are cleared once applied, so they are not added again on the
                        // next change.
                        this.moveY = 0;
                        this.moveX = 0;

                        // A new list replaces the collection. Anyone holding the old lists keeps
                        // the old points, and no PointsCollection notification is raised.
                        this.pointsCollection = collection;
                    }
                    else
                    {
                        this.SetBoundsFromPointsCollection(this.pointsCollection);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the InkAnnotation thickness.
        /// </summary>
        /// <param name="thickness">The thickness value.</param>
        internal void SetThickness(float thickness)
        {
            // The shift needs points, no bounds change in progress, a new thickness, and either
            // Bounds.X or InitialBounds.X other than -1.
            if (this.pointsCollection != null && !this.isBoundsChanging && this.borderWidth != thickness && (this.Bounds.X != -1 || this.InitialBounds.X != -1))
            {
                // This uses the same shift rule as UpdateBoundsWithThickness: the full difference,
                // or half of it for a signature.
                float xmultiplier = this.isSignature ? (thickness - this.borderWidth) / 2 : thickness - this.borderWidth;
                float ymultiplier = this.isSignature ? (thickness - this.borderWidth) / 2 : thickness - this.borderWidth;
                RectF newBounds = new RectF(-1, -1, 0, 0);

				for (int i = 0; i < this.pointsCollection.Count; i++)
				{
					for (int j = 0; j < this.pointsCollection[i].Count; j++)
					{
						this.pointsCollection[i][j] = this.pointsCollection[i][j] + (j % 2 == 0 ? xmultiplier : ymultiplier);
					}
				}

				// The minimums are taken after the shift, so the new origin is the shifted
				// top-left extent of the points.
				var minX = this.pointsCollection.SelectMany(points => points.Where((value, index) => index % 2 == 0)).Min();
				var minY = this.pointsCollection.SelectMany(points => points.Where((value, index) => index % 2 != 0)).Min();
				newBounds.X = minX;
				newBounds.Y = minY;
				// Width and height grow by twice the shift. Example: thickness 2 to 6 on 100 by 50
				// bounds gives 108 by 58, or 104 by 54 for a signature.
				newBounds.Width = this.Bounds.Width + (xmultiplier * 2);
				newBounds.Height = this.Bounds.Height + (ymultiplier * 2);
				this.BorderWidth = thickness;
				// BorderWidth notifies through its property, but the bounds go to the field, so
				// UpdateOffset and the Bounds notification are skipped.
				this.bounds = newBounds;
			}
        }

        /// <summary>
        /// Set the collection of collection points to points collection for ink annotation.
        /// </summary>
        /// <param name="inkPoints">Represent the collection of inkPoints from json</param>
        /// <param name="pageHeight">Represent the page height to calculate the points collection</param>
        private void SetPointsCollection(List<List<float>> inkPoints, float pageHeight)
        {
            List<List<float>> collection = new List<List<float>>();
            float undoPageHeight = pageHeight;
			float pageHeightDiff = undoPageHeight - pageHeight;
			float multiplier = 0;

			foreach (List<float> inkPointsValues in inkPoints)
			{
                List<float> values = new List<float>();
				var y = 0;
				for (int i = 0; i < inkPointsValues.Count; i++)
				{
					// The rotation branches apply only to user-created annotations with a non-zero
					// rotation; all others take the unrotated path.
					if (this.Source == AnnotationSource.User && this.RotateAngle != PdfPageRotateAngle.RotateAngle0)
					{
						if (this.RotateAngle == PdfPageRotateAngle.RotateAngle90)
						{
							if (i % 2 == 0)
							{
								// At 90 degrees, the y of each pair is computed at the x index
								// from the following value and appended at the odd index. Each
								// stroke therefore needs complete x,y pairs, since a trailing lone
								// x reads past the end and throws ArgumentOutOfRangeException.
								y = (int)(pageHeight * Renderer.ZoomLevel) - ConvertToPixel(inkPointsValues[i + 1]);
								values.Add(ConvertToPixel(inkPointsValues[i]));
							}
							else
							{
								values.Add(y);
							}
						}
						else  if (this.RotateAngle == PdfPageRotateAngle.RotateAngle180)
						{
							// At 180 degrees, every value is mirrored against the zoomed page
							// height, and the result is truncated to int.
							y = (int)(pageHeight * Renderer.ZoomLevel) - ConvertToPixel(inkPointsValues[i]);
							values.Add(y);
						}
						else
						{
							// Any other rotation only converts the value.
							values.Add(ConvertToPixel(inkPointsValues[i]));
						}
					}
					else
					{
						if (i % 2 == 0)
						{
							values.Add((ConvertToPixel(inkPointsValues[i])));
						}
						else
						{
							// PDF y grows upward, so the distance from the top edge is taken
							// before scaling. Example: page height 792, y 692 and zoom 1.5 give 0
							// + (int)150 = 150.
							var pointValue = pageHeight - inkPointsValues[i];
							multiplier = pageHeightDiff * Renderer.ZoomLevel;
							var point = 0;
							values.Add(point + (int)(pointValue * Renderer.ZoomLevel));
						}
					}
				}

				collection.Add(values);
			}

			this.pointsCollection = collection;
		}

        /// <summary>
        /// Set the rotated points collection for ink annotation.
        /// </summary>
        /// <param name="inkPoints">Represent the ink points collection</param>
        internal void SetRotatedPointsCollection(List<List<float>> inkPoints)
        {
            // The list is stored as given, with no conversion, no bounds update and no
            // notification.
            this.pointsCollection = inkPoints;
        }

        #endregion
    }
}

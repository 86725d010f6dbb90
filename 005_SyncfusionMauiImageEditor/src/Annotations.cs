using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Class that contains all annotations saved in drawer canvas as file.
    /// </summary>
    [DataContract]
    internal class AnnotationsData
    {
        /// <summary>
        /// May be null when no list has been assigned.
        /// </summary>
        private List<AnnotationDetails>? _annotations;

        /// <summary>
        /// DataContractSerializer includes internal members marked DataMember. The element name
        /// comes from the property, so renaming it changes the stored format.
        /// </summary>
        [DataMember]
        internal List<AnnotationDetails>? Annotations { [MethodImpl(MethodImplOptions.NoInlining)] get => _annotations; [MethodImpl(MethodImplOptions.NoInlining)] set => _annotations = value; }
    }

    /// <summary>
    /// Class that contains the details of the annotation.
    /// </summary>
    [DataContract]
    internal class AnnotationDetails
{
    #region Fields

    /// <summary>
    /// Each field backs the DataMember property beside it. Serialized names come from those
    /// properties, so renaming a property breaks reading existing files, while renaming a field
    /// does not.
    /// </summary>
    private AnnotationShape _annotationType;
    /// <summary>
    /// Colors are held as strings, and this class never parses them.
    /// </summary>
    private string? _color;
    private bool _isFilled;
    private double _strokeThickness;
    private Microsoft.Maui.Controls.PointCollection? _polyShapePoints;
    /// <summary>
    /// Typed as object, so the runtime type of the id must be one DataContractSerializer knows, or
    /// serialization fails.
    /// </summary>
    private object? _annotationId;
    private List<IEnumerable<PointF>>? _pathList;
    private int _lineStartIndex;
    private double _textScale;
    private double _textRotation;
    private Size _viewSize;
    private string? _text;
    private bool _allowDrag;
    private bool _allowResize;
    private Rect _bounds;
    private double _opacity;
    /// <summary>
    /// Backs RotationAngle, and the stored name follows that property rather than this field.
    /// </summary>
    private double _angle;
    private bool _isEditable;
    private bool _isRotatable;
    /// <summary>
    /// DataContractSerializer writes enums by member name, so renaming a TextAlignment or
    /// FontAttributes member makes older data unreadable.
    /// </summary>
    private Microsoft.Maui.TextAlignment _textAlignment;
    private string? _textBackground;
    private string? _textColor;
    private double _fontSize;
    private Microsoft.Maui.Controls.FontAttributes _fontAttributes;
    private string? _fontFamily;

        #endregion

        #region Properties

        /// <summary>
        /// Gets and sets the annotation type.
        /// </summary>
        [DataMember]
         internal AnnotationShape AnnotationType { [MethodImpl(MethodImplOptions.NoInlining)] get => _annotationType; [MethodImpl(MethodImplOptions.NoInlining)] set => _annotationType = value; }

        /// <summary>
        /// Gets and sets the color.
        /// </summary>
        [DataMember]
         internal string? Color { [MethodImpl(MethodImplOptions.NoInlining)] get => _color; [MethodImpl(MethodImplOptions.NoInlining)] set => _color = value; }

        /// <summary>
        /// Gets and sets the shape filled or not.
        /// </summary>
        [DataMember]
         internal bool IsFilled { [MethodImpl(MethodImplOptions.NoInlining)] get => _isFilled; [MethodImpl(MethodImplOptions.NoInlining)] set => _isFilled = value; }

        /// <summary>
        /// Gets and sets the stroke thickness.
        /// </summary>
        [DataMember]
         internal double StrokeThickness { [MethodImpl(MethodImplOptions.NoInlining)] get => _strokeThickness; [MethodImpl(MethodImplOptions.NoInlining)] set => _strokeThickness = value; }

        /// <summary>
        /// Gets and sets polyshape points.
        /// </summary>
        [DataMember]
         internal Microsoft.Maui.Controls.PointCollection? PolyShapePoints { [MethodImpl(MethodImplOptions.NoInlining)] get => _polyShapePoints; [MethodImpl(MethodImplOptions.NoInlining)] set => _polyShapePoints = value; }

        /// <summary>
        /// Gets and sets the annotation id.
        /// </summary>
        [DataMember]
         internal object? AnnotationId { [MethodImpl(MethodImplOptions.NoInlining)] get => _annotationId; [MethodImpl(MethodImplOptions.NoInlining)] set => _annotationId = value; }

        /// <summary>
        /// Gets and sets the path list.
        /// </summary>
        [DataMember]
         internal List<IEnumerable<PointF>>? PathList { [MethodImpl(MethodImplOptions.NoInlining)] get => _pathList; [MethodImpl(MethodImplOptions.NoInlining)] set => _pathList = value; }

        /// <summary>
        /// Gets and sets the line start index.
        /// </summary>
        [DataMember]
         internal int LineStartIndex { [MethodImpl(MethodImplOptions.NoInlining)] get => _lineStartIndex; [MethodImpl(MethodImplOptions.NoInlining)] set => _lineStartIndex = value; }

        /// <summary>
        /// Gets and sets the text scale.
        /// </summary>
        [DataMember]
         internal double TextScale { [MethodImpl(MethodImplOptions.NoInlining)] get => _textScale; [MethodImpl(MethodImplOptions.NoInlining)] set => _textScale = value; }

        /// <summary>
        /// Gets and sets the text rotation.
        /// </summary>
        [DataMember]
         internal double TextRotation { [MethodImpl(MethodImplOptions.NoInlining)] get => _textRotation; [MethodImpl(MethodImplOptions.NoInlining)] set => _textRotation = value; }

        /// <summary>
        /// Gets and sets the view size.
        /// </summary>
        [DataMember]
         internal Size ViewSize { [MethodImpl(MethodImplOptions.NoInlining)] get => _viewSize; [MethodImpl(MethodImplOptions.NoInlining)] set => _viewSize = value; }

        /// <summary>
        /// Gets and sets the text.
        /// </summary>
        [DataMember]
         internal string? Text { [MethodImpl(MethodImplOptions.NoInlining)] get => _text; [MethodImpl(MethodImplOptions.NoInlining)] set => _text = value; }

        /// <summary>
        /// Gets and sets the annotation drag allowed or not.
        /// </summary>
        [DataMember]
         internal bool AllowDrag { [MethodImpl(MethodImplOptions.NoInlining)] get => _allowDrag; [MethodImpl(MethodImplOptions.NoInlining)] set => _allowDrag = value; }

        /// <summary>
        /// Gets and sets the annotation resize allowed or not.
        /// </summary>
        [DataMember]
         internal bool AllowResize { [MethodImpl(MethodImplOptions.NoInlining)] get => _allowResize; [MethodImpl(MethodImplOptions.NoInlining)] set => _allowResize = value; }

        /// <summary>
        /// Gets and sets the bounds.
        /// </summary>
        [DataMember]
         internal Rect Bounds { [MethodImpl(MethodImplOptions.NoInlining)] get => _bounds; [MethodImpl(MethodImplOptions.NoInlining)] set => _bounds = value; }

        /// <summary>
        /// Gets and sets the opacity.
        /// </summary>
        [DataMember]
         internal double Opacity { [MethodImpl(MethodImplOptions.NoInlining)] get => _opacity; [MethodImpl(MethodImplOptions.NoInlining)] set => _opacity = value; }

        /// <summary>
        /// Gets and sets the angle.
        /// </summary>
        [DataMember]
         internal double RotationAngle { [MethodImpl(MethodImplOptions.NoInlining)] get => _angle; [MethodImpl(MethodImplOptions.NoInlining)] set => _angle = value; }

        /// <summary>
        /// Gets and sets the annotation editable state.
        /// </summary>
        [DataMember]
         internal bool IsEditable { [MethodImpl(MethodImplOptions.NoInlining)] get => _isEditable; [MethodImpl(MethodImplOptions.NoInlining)] set => _isEditable = value; }

        /// <summary>
        /// Gets and sets the annotation rotatable state.
        /// </summary>
        [DataMember]
         internal bool IsRotatable { [MethodImpl(MethodImplOptions.NoInlining)] get => _isRotatable; [MethodImpl(MethodImplOptions.NoInlining)] set => _isRotatable = value; }

        /// <summary>
        /// Gets and sets the text alignment.
        /// </summary>
        [DataMember]
         internal Microsoft.Maui.TextAlignment TextAlignment { [MethodImpl(MethodImplOptions.NoInlining)] get => _textAlignment; [MethodImpl(MethodImplOptions.NoInlining)] set => _textAlignment = value; }

        /// <summary>
        /// Gets and sets the text background.
        /// </summary>
        [DataMember]
         internal string? TextBackground { [MethodImpl(MethodImplOptions.NoInlining)] get => _textBackground; [MethodImpl(MethodImplOptions.NoInlining)] set => _textBackground = value; }

        /// <summary>
        /// Gets and sets the text color.
        /// </summary>
        [DataMember]
         internal string? TextColor { [MethodImpl(MethodImplOptions.NoInlining)] get => _textColor; [MethodImpl(MethodImplOptions.NoInlining)] set => _textColor = value; }

        /// <summary>
        /// Gets and sets the font size.
        /// </summary>
        [DataMember]
         internal double FontSize { [MethodImpl(MethodImplOptions.NoInlining)] get => _fontSize; [MethodImpl(MethodImplOptions.NoInlining)] set => _fontSize = value; }

        /// <summary>
        /// Gets and sets the font attributes.
        /// </summary>
        [DataMember]
         internal Microsoft.Maui.Controls.FontAttributes FontAttributes { [MethodImpl(MethodImplOptions.NoInlining)] get => _fontAttributes; [MethodImpl(MethodImplOptions.NoInlining)] set => _fontAttributes = value; }

        /// <summary>
        /// Gets and sets the font family.
        /// </summary>
        [DataMember]
         internal string? FontFamily { [MethodImpl(MethodImplOptions.NoInlining)] get => _fontFamily; [MethodImpl(MethodImplOptions.NoInlining)] set => _fontFamily = value; }

        #endregion
    }
}

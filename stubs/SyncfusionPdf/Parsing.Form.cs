// Stands in for the Syncfusion PDF library's loaded form (Syncfusion.Pdf.Parsing): the AcroForm's
// fields and their values, flattening on save. Hands on to PDFsharp's object model (field and widget
// dictionaries are read and written directly).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PdfSharp.Pdf;
using Syncfusion.Pdf.Annotations;
using SfDictionary = Syncfusion.Pdf.Primitives.PdfDictionary;

namespace Syncfusion.Pdf.Parsing
{
    /// <summary>The interactive form (AcroForm) of a loaded document.</summary>
    public class PdfLoadedForm
    {
        private readonly PdfLoadedDocument document;

        private PdfLoadedForm(PdfLoadedDocument document, PdfDictionary acroForm)
        {
            this.document = document;
            AcroForm = acroForm;
            Fields = new PdfLoadedFormFieldCollection();
            foreach (var (dictionary, name) in TerminalFields(acroForm))
                Fields.Add(PdfLoadedField.Create(this, dictionary, name));
        }

        /// <summary>The fields that hold values (terminal fields), in the order of the form's field tree.</summary>
        public PdfLoadedFormFieldCollection Fields { get; }

        internal PdfLoadedDocument Document => document;

        internal PdfDictionary AcroForm { get; private set; }

        /// <summary>
        /// True asks the application that opens the saved document to build the fields' appearances
        /// from their values itself (the AcroForm's NeedAppearances); false has it use the appearances
        /// the document holds, which this library keeps up to date for the values it sets.
        /// </summary>
        public void SetDefaultAppearance(bool applyDefault)
        {
            AcroForm.Elements["/NeedAppearances"] = new PdfBoolean(applyDefault);
            document.MarkChanged();
        }

        internal static PdfLoadedForm? Read(PdfLoadedDocument document)
        {
            var acroForm = PdfObjects.Dictionary(PdfObjects.Get(document.Sharp.Internals.Catalog, "/AcroForm"));
            return acroForm == null ? null : new PdfLoadedForm(document, acroForm);
        }

        internal void PrepareForSave(PdfAppearanceFlattener flattener, bool flattenAll)
        {
            foreach (var field in Fields.Where(f => !f.Detached))
            {
                bool flattening = field.Flatten || flattenAll;
                field.WriteAppearances(flattening);
                if (flattening)
                {
                    foreach (var widget in field.Widgets)
                        flattener.Flatten(widget);
                    RemoveFromTree(field.FieldDictionary);
                    field.FlattenedInSave = true;
                }
                else
                {
                    field.RemoveMarkedKeys();
                }
            }
        }

        /// <summary>Binds the fields to the document as saved and read again (same tree order).</summary>
        internal void Rebind()
        {
            var fresh = PdfObjects.Dictionary(PdfObjects.Get(document.Sharp.Internals.Catalog, "/AcroForm"));
            var live = Fields.Where(f => !f.Detached && !f.FlattenedInSave).ToList();
            foreach (var field in Fields.Where(f => f.FlattenedInSave))
                field.Detach();
            if (fresh == null)
            {
                live.ForEach(f => f.Detach());
                return;
            }

            AcroForm = fresh;
            var found = TerminalFields(fresh).ToList();
            if (found.Count == live.Count)
            {
                for (int i = 0; i < live.Count; i++)
                    live[i].Rebind(found[i].Dictionary);
                return;
            }

            foreach (var field in live)
            {
                var match = found.FirstOrDefault(f => f.Name == field.Name);
                if (match.Dictionary != null)
                    field.Rebind(match.Dictionary);
                else
                    field.Detach();
            }
        }

        private void RemoveFromTree(PdfDictionary field)
        {
            var parent = PdfObjects.Dictionary(PdfObjects.Get(field, "/Parent"));
            if (parent == null)
            {
                PdfObjects.RemoveFrom(PdfObjects.Array(PdfObjects.Get(AcroForm, "/Fields")), field);
                return;
            }

            var kids = PdfObjects.Array(PdfObjects.Get(parent, "/Kids"));
            PdfObjects.RemoveFrom(kids, field);
            if (kids == null || kids.Elements.Count == 0)
                RemoveFromTree(parent);
        }

        private static IEnumerable<(PdfDictionary Dictionary, string? Name)> TerminalFields(PdfDictionary acroForm)
        {
            var found = new List<(PdfDictionary, string?)>();
            var visited = new HashSet<PdfDictionary>(ReferenceEqualityComparer.Instance);
            Collect(PdfObjects.Array(PdfObjects.Get(acroForm, "/Fields")), null, found, visited);
            return found;
        }

        private static void Collect(PdfArray? fields, string? prefix, List<(PdfDictionary, string?)> found, HashSet<PdfDictionary> visited)
        {
            foreach (var field in PdfObjects.Dictionaries(fields))
            {
                if (!visited.Add(field))
                    continue;
                string? partial = PdfObjects.Text(PdfObjects.Get(field, "/T"));
                string? name = partial == null ? prefix : prefix == null ? partial : prefix + "." + partial;
                var kids = PdfObjects.Array(PdfObjects.Get(field, "/Kids"));
                bool hasFieldKids = PdfObjects.Dictionaries(kids).Any(kid => kid.Elements.ContainsKey("/T"));
                if (hasFieldKids)
                    Collect(kids, name, found, visited);
                else
                    found.Add((field, name));
            }
        }
    }

    /// <summary>The fields of a form, by index.</summary>
    public class PdfLoadedFormFieldCollection : IEnumerable<PdfLoadedField>
    {
        private readonly List<PdfLoadedField> fields = new List<PdfLoadedField>();

        public int Count => fields.Count;

        public PdfLoadedField this[int index] => fields[index];

        public IEnumerator<PdfLoadedField> GetEnumerator() => fields.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal void Add(PdfLoadedField field) => fields.Add(field);
    }

    /// <summary>One choice, check box widget or radio button of a field.</summary>
    public class PdfLoadedFieldItem
    {
        internal PdfLoadedFieldItem(string value)
        {
            Value = value;
        }

        /// <summary>The export value: the option (its export part), or the widget's on-state name.</summary>
        public string Value { get; }
    }

    /// <summary>The items of a field, by index.</summary>
    public class PdfLoadedFieldItemCollection : IEnumerable<PdfLoadedFieldItem>
    {
        private readonly Func<List<PdfLoadedFieldItem>> read;

        internal PdfLoadedFieldItemCollection(Func<List<PdfLoadedFieldItem>> read)
        {
            this.read = read;
        }

        public int Count => read().Count;

        public PdfLoadedFieldItem this[int index] => read()[index];

        public IEnumerator<PdfLoadedFieldItem> GetEnumerator() => read().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// A field of a loaded form. Text, push button and signature fields come as this type; check
    /// boxes, combo boxes, list boxes and radio button groups as its subclasses.
    /// </summary>
    public class PdfLoadedField
    {
        private readonly HashSet<string> keysToRemove = new HashSet<string>(StringComparer.Ordinal);
        private bool flatten;

        internal PdfLoadedField(PdfLoadedForm form, PdfDictionary dictionary, string? name)
        {
            Form = form;
            Name = name;
            Bind(dictionary);
        }

        /// <summary>The fully qualified field name (partial names joined by dots), or null.</summary>
        public string? Name { get; }

        /// <summary>True draws the field into its page(s) and removes it from the form when the document is saved.</summary>
        public bool Flatten
        {
            get => flatten;
            set
            {
                flatten = value;
                Document.MarkChanged();
            }
        }

        /// <summary>The field's own dictionary; changes act on the document at once.</summary>
        public SfDictionary Dictionary => new SfDictionary(FieldDictionary);

        /// <summary>The form the field belongs to.</summary>
        public PdfLoadedForm Form { get; }

        internal PdfLoadedDocument Document => Form.Document;

        internal PdfDictionary FieldDictionary { get; private set; } = null!;

        /// <summary>The widget annotations: the field's kids, or the field itself when it is its own widget.</summary>
        internal List<PdfDictionary> Widgets { get; private set; } = new List<PdfDictionary>();

        /// <summary>True once the field was flattened by a save (it is no longer in the document).</summary>
        internal bool Detached { get; private set; }

        internal bool FlattenedInSave { get; set; }

        internal int FieldFlags => (int)(PdfObjects.Number(PdfObjects.Inherited(FieldDictionary, "/Ff")) ?? 0);

        /// <summary>
        /// Marks a key to be removed when the document is saved without flattening the field: the key
        /// is removed from the field's separate widget annotations, where a field key makes a widget
        /// look like a field of its own. The field's own dictionary keeps it.
        /// </summary>
        public void SetRemoveKey(string key)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));
            keysToRemove.Add(SfDictionary.Key(key));
            Document.MarkChanged();
        }

        internal static PdfLoadedField Create(PdfLoadedForm form, PdfDictionary dictionary, string? name)
        {
            string? type = PdfObjects.Text(PdfObjects.Inherited(dictionary, "/FT"));
            int flags = (int)(PdfObjects.Number(PdfObjects.Inherited(dictionary, "/Ff")) ?? 0);
            switch (type)
            {
                case "Btn" when (flags & (1 << 16)) != 0:
                    return new PdfLoadedField(form, dictionary, name);
                case "Btn" when (flags & (1 << 15)) != 0:
                    return new PdfLoadedRadioButtonListField(form, dictionary, name);
                case "Btn":
                    return new PdfLoadedCheckBoxField(form, dictionary, name);
                case "Ch" when (flags & (1 << 17)) != 0:
                    return new PdfLoadedComboBoxField(form, dictionary, name);
                case "Ch":
                    return new PdfLoadedListBoxField(form, dictionary, name);
                default:
                    return new PdfLoadedField(form, dictionary, name);
            }
        }

        /// <summary>
        /// Brings the widgets' appearances up to date with a value set through this library; with
        /// <paramref name="missingOnly"/> (before flattening) writes those a widget lacks. Text fields
        /// get theirs from their value; buttons keep their own.
        /// </summary>
        internal virtual void WriteAppearances(bool missingOnly)
        {
            if (!missingOnly || PdfObjects.Text(PdfObjects.Inherited(FieldDictionary, "/FT")) != "Tx")
                return;
            string value = PdfObjects.Text(PdfObjects.Inherited(FieldDictionary, "/V")) ?? string.Empty;
            bool multiline = (FieldFlags & (1 << 12)) != 0;
            var lines = multiline ? value.Replace("\r\n", "\n").Split('\n', '\r').ToList() : new List<string> { value };
            foreach (var widget in Widgets.Where(w => !HasAppearance(w)))
                PdfFieldAppearance.Write(Document.Sharp, Form.AcroForm, widget, lines, Array.Empty<int>(), !multiline);
        }

        internal static bool HasAppearance(PdfDictionary widget)
        {
            var appearances = PdfObjects.Dictionary(PdfObjects.Get(widget, "/AP"));
            return appearances != null && PdfObjects.Get(appearances, "/N") != null;
        }

        internal void RemoveMarkedKeys()
        {
            foreach (var widget in Widgets.Where(w => !ReferenceEquals(w, FieldDictionary)))
            {
                foreach (var key in keysToRemove)
                    widget.Elements.Remove(key);
            }
        }

        internal void Rebind(PdfDictionary dictionary)
        {
            Bind(dictionary);
            FlattenedInSave = false;
        }

        internal void Detach()
        {
            Detached = true;
            FlattenedInSave = false;
        }

        internal void SetValue(PdfItem? value)
        {
            if (value == null)
                FieldDictionary.Elements.Remove("/V");
            else
                FieldDictionary.Elements["/V"] = value;
            Document.MarkChanged();
        }

        /// <summary>The name of a widget's "on" appearance state (any state other than Off).</summary>
        internal static string OnState(PdfDictionary widget)
        {
            var normal = PdfObjects.Dictionary(PdfObjects.Get(PdfObjects.Dictionary(PdfObjects.Get(widget, "/AP")) ?? new PdfDictionary(), "/N"));
            if (normal != null && normal.Stream == null)
            {
                foreach (var key in normal.Elements.Keys)
                {
                    if (key != "/Off")
                        return key.TrimStart('/');
                }
            }

            string? state = PdfObjects.Text(PdfObjects.Get(widget, "/AS"));
            return state != null && state != "Off" ? state : "Yes";
        }

        internal static bool IsOn(PdfDictionary widget)
        {
            string? state = PdfObjects.Text(PdfObjects.Get(widget, "/AS"));
            return state != null && state != "Off";
        }

        private void Bind(PdfDictionary dictionary)
        {
            FieldDictionary = dictionary;
            var kids = PdfObjects.Dictionaries(PdfObjects.Array(PdfObjects.Get(dictionary, "/Kids"))).ToList();
            Widgets = kids.Count > 0 ? kids : new List<PdfDictionary> { dictionary };
        }
    }

    /// <summary>A check box field; one item per widget.</summary>
    public class PdfLoadedCheckBoxField : PdfLoadedField
    {
        internal PdfLoadedCheckBoxField(PdfLoadedForm form, PdfDictionary dictionary, string? name)
            : base(form, dictionary, name)
        {
            Items = new PdfLoadedFieldItemCollection(() => Widgets.Select(w => new PdfLoadedFieldItem(OnState(w))).ToList());
        }

        public PdfLoadedFieldItemCollection Items { get; }

        /// <summary>True when the field's value is an on state (or, with no value, a widget shows one).</summary>
        public bool Checked
        {
            get
            {
                string? value = PdfObjects.Text(PdfObjects.Inherited(FieldDictionary, "/V"));
                return value != null ? value != "Off" : Widgets.Any(IsOn);
            }

            set
            {
                string first = value ? OnState(Widgets[0]) : "Off";
                foreach (var widget in Widgets)
                    widget.Elements["/AS"] = new PdfName("/" + (value ? OnState(widget) : "Off"));
                SetValue(new PdfName("/" + first));
            }
        }
    }

    /// <summary>A radio button group; one item per button, its value the button's export value.</summary>
    public class PdfLoadedRadioButtonListField : PdfLoadedField
    {
        internal PdfLoadedRadioButtonListField(PdfLoadedForm form, PdfDictionary dictionary, string? name)
            : base(form, dictionary, name)
        {
            Items = new PdfLoadedFieldItemCollection(ReadItems);
        }

        public PdfLoadedFieldItemCollection Items { get; }

        /// <summary>The index of the selected button, or -1; setting -1 clears the selection.</summary>
        public int SelectedIndex
        {
            get
            {
                string? value = PdfObjects.Text(PdfObjects.Inherited(FieldDictionary, "/V"));
                if (value != null)
                    return value == "Off" ? -1 : Widgets.FindIndex(w => OnState(w) == value);
                return Widgets.FindIndex(IsOn);
            }

            set
            {
                if (value < -1 || value >= Widgets.Count)
                    throw new ArgumentOutOfRangeException(nameof(value));
                string chosen = value < 0 ? "Off" : OnState(Widgets[value]);
                foreach (var widget in Widgets)
                {
                    string on = OnState(widget);
                    widget.Elements["/AS"] = new PdfName("/" + (value >= 0 && on == chosen ? on : "Off"));
                }

                SetValue(new PdfName("/" + chosen));
            }
        }

        private List<PdfLoadedFieldItem> ReadItems()
        {
            var options = PdfObjects.Array(PdfObjects.Inherited(FieldDictionary, "/Opt"));
            var items = new List<PdfLoadedFieldItem>();
            for (int i = 0; i < Widgets.Count; i++)
            {
                string? exported = options != null && i < options.Elements.Count ? PdfObjects.Text(options.Elements[i]) : null;
                items.Add(new PdfLoadedFieldItem(exported ?? OnState(Widgets[i])));
            }

            return items;
        }
    }

    /// <summary>A combo box or list box field: its options (/Opt) and selection.</summary>
    public abstract class PdfLoadedChoiceField : PdfLoadedField
    {
        internal PdfLoadedChoiceField(PdfLoadedForm form, PdfDictionary dictionary, string? name)
            : base(form, dictionary, name)
        {
            Items = new PdfLoadedFieldItemCollection(() => ReadOptions().Select(o => new PdfLoadedFieldItem(o.Export)).ToList());
        }

        public PdfLoadedFieldItemCollection Items { get; }

        internal bool AppearanceChanged { get; set; }

        /// <summary>The options as (export value, display text).</summary>
        internal List<(string Export, string Display)> ReadOptions()
        {
            var options = new List<(string, string)>();
            var array = PdfObjects.Array(PdfObjects.Inherited(FieldDictionary, "/Opt"));
            if (array == null)
                return options;
            for (int i = 0; i < array.Elements.Count; i++)
            {
                var entry = PdfObjects.Resolve(array.Elements[i]);
                if (entry is PdfArray pair && pair.Elements.Count >= 2)
                    options.Add((PdfObjects.Text(pair.Elements[0]) ?? string.Empty, PdfObjects.Text(pair.Elements[1]) ?? string.Empty));
                else
                {
                    string text = PdfObjects.Text(entry) ?? string.Empty;
                    options.Add((text, text));
                }
            }

            return options;
        }

        /// <summary>The selected option indices, ascending: from /I, else from the value.</summary>
        internal int[] ReadSelection()
        {
            var options = ReadOptions();
            var result = new SortedSet<int>();
            var indices = PdfObjects.Array(PdfObjects.Inherited(FieldDictionary, "/I"));
            if (indices != null)
            {
                foreach (var item in indices.Elements)
                {
                    int index = (int)(PdfObjects.Number(item) ?? -1);
                    if (index >= 0 && index < options.Count)
                        result.Add(index);
                }

                if (result.Count > 0)
                    return result.ToArray();
            }

            var value = PdfObjects.Inherited(FieldDictionary, "/V");
            var values = value is PdfArray many ? many.Elements.Select(PdfObjects.Text) : new[] { PdfObjects.Text(value) };
            foreach (var text in values.Where(t => t != null))
            {
                int index = options.FindIndex(o => o.Export == text);
                if (index < 0)
                    index = options.FindIndex(o => o.Display == text);
                if (index >= 0)
                    result.Add(index);
            }

            return result.ToArray();
        }

        /// <summary>Selects the options (value and /I); none clears the value.</summary>
        internal void WriteSelection(int[] selection)
        {
            var options = ReadOptions();
            foreach (int index in selection)
            {
                if (index < 0 || index >= options.Count)
                    throw new ArgumentOutOfRangeException(nameof(selection));
            }

            var sorted = selection.Distinct().OrderBy(i => i).ToArray();
            if (sorted.Length == 0)
            {
                FieldDictionary.Elements.Remove("/I");
                SetValue(null);
            }
            else
            {
                var indexArray = new PdfArray(Document.Sharp);
                foreach (int index in sorted)
                    indexArray.Elements.Add(new PdfInteger(index));
                FieldDictionary.Elements["/I"] = indexArray;
                if (sorted.Length == 1)
                {
                    SetValue(new PdfString(options[sorted[0]].Export));
                }
                else
                {
                    var valueArray = new PdfArray(Document.Sharp);
                    foreach (int index in sorted)
                        valueArray.Elements.Add(new PdfString(options[index].Export));
                    SetValue(valueArray);
                }
            }

            AppearanceChanged = true;
        }

        internal override void WriteAppearances(bool missingOnly)
        {
            if (!AppearanceChanged && !missingOnly)
                return;
            var options = ReadOptions();
            var selection = ReadSelection();
            bool combo = this is PdfLoadedComboBoxField;
            List<string> lines;
            var highlighted = new List<int>();
            if (combo)
            {
                lines = new List<string>
                {
                    selection.Length > 0 ? options[selection[0]].Display : PdfObjects.Text(PdfObjects.Inherited(FieldDictionary, "/V")) ?? string.Empty,
                };
            }
            else
            {
                int top = Math.Max(0, (int)(PdfObjects.Number(PdfObjects.Inherited(FieldDictionary, "/TI")) ?? 0));
                lines = options.Skip(top).Select(o => o.Display).ToList();
                highlighted.AddRange(selection.Select(i => i - top).Where(i => i >= 0));
            }

            foreach (var widget in Widgets.Where(w => AppearanceChanged || !HasAppearance(w)))
                PdfFieldAppearance.Write(Document.Sharp, Form.AcroForm, widget, lines, highlighted, combo);
            AppearanceChanged = false;
        }
    }

    /// <summary>A combo box field.</summary>
    public class PdfLoadedComboBoxField : PdfLoadedChoiceField
    {
        internal PdfLoadedComboBoxField(PdfLoadedForm form, PdfDictionary dictionary, string? name)
            : base(form, dictionary, name)
        {
        }

        /// <summary>The index of the selected option, or -1 (also for a typed value that is no option).</summary>
        public int SelectedIndex
        {
            get
            {
                var selection = ReadSelection();
                return selection.Length > 0 ? selection[0] : -1;
            }

            set => WriteSelection(value < 0 ? Array.Empty<int>() : new[] { value });
        }
    }

    /// <summary>A list box field.</summary>
    public class PdfLoadedListBoxField : PdfLoadedChoiceField
    {
        internal PdfLoadedListBoxField(PdfLoadedForm form, PdfDictionary dictionary, string? name)
            : base(form, dictionary, name)
        {
        }

        /// <summary>True when more than one option may be selected.</summary>
        public bool MultiSelect => (FieldFlags & (1 << 21)) != 0;

        /// <summary>The indices of the selected options, ascending (empty when none).</summary>
        public int[] SelectedIndex => ReadSelection();
    }
}

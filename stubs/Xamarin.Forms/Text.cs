// Stand-in for Xamarin.Forms: labels, formatted text and text inputs.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace Xamarin.Forms
{
    static class TextProps
    {
        public static BindableProperty Create<TOwner, TValue>(string name, TValue defaultValue = default, BindingMode mode = BindingMode.OneWay,
            BindableProperty.BindingPropertyChangedDelegate changed = null) =>
            BindableProperty.Create(name, typeof(TValue), typeof(TOwner), defaultValue, mode, propertyChanged: changed);
    }

    // The colour and font of a view's text, shared by Label, Button and InputView (real Xamarin.Forms shares them through
    // FontElement and TextElement).
    public abstract class FontView : View
    {
        public static readonly BindableProperty TextColorProperty = TextProps.Create<FontView, Color>(nameof(TextColor), Color.Default);
        /// <summary>
        /// The default size here is a fixed 14. In Xamarin.Forms the default comes from a value
        /// creator that asks the platform for its default named size, so it differs by device and
        /// by control.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty = TextProps.Create<FontView, double>(nameof(FontSize), 14d);
        public static readonly BindableProperty FontFamilyProperty = TextProps.Create<FontView, string>(nameof(FontFamily));
        public static readonly BindableProperty FontAttributesProperty = TextProps.Create<FontView, FontAttributes>(nameof(FontAttributes));

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public string FontFamily
        {
            get => (string)GetValue(FontFamilyProperty);
            set => SetValue(FontFamilyProperty, value);
        }

        public FontAttributes FontAttributes
        {
            get => (FontAttributes)GetValue(FontAttributesProperty);
            set => SetValue(FontAttributesProperty, value);
        }
    }

    [ContentProperty(nameof(Text))]
    public class Label : FontView
    {
        public static readonly BindableProperty TextProperty = TextProps.Create<Label, string>(nameof(Text));
        /// <summary>
        /// Setting FormattedText here only moves it into the logical tree. Xamarin.Forms also sets
        /// Text to null when FormattedText is set, and clears FormattedText when Text is set. A
        /// label here can therefore hold both at once.
        /// </summary>
        public static readonly BindableProperty FormattedTextProperty = TextProps.Create<Label, FormattedString>(nameof(FormattedText), null, BindingMode.OneWay,
            (b, o, n) => ((Element)b).ReplaceChild((Element)o, (Element)n));
        public static readonly BindableProperty HorizontalTextAlignmentProperty = TextProps.Create<Label, TextAlignment>(nameof(HorizontalTextAlignment));
        public static readonly BindableProperty VerticalTextAlignmentProperty = TextProps.Create<Label, TextAlignment>(nameof(VerticalTextAlignment));
        public static readonly BindableProperty LineBreakModeProperty = TextProps.Create<Label, LineBreakMode>(nameof(LineBreakMode), LineBreakMode.WordWrap);
        public static readonly BindableProperty MaxLinesProperty = TextProps.Create<Label, int>(nameof(MaxLines), -1);
        public static readonly BindableProperty TextDecorationsProperty = TextProps.Create<Label, TextDecorations>(nameof(TextDecorations));
        public static readonly BindableProperty TextTypeProperty = TextProps.Create<Label, TextType>(nameof(TextType));
        public static readonly BindableProperty LineHeightProperty = TextProps.Create<Label, double>(nameof(LineHeight), -1d);
        public static readonly BindableProperty PaddingProperty = TextProps.Create<Label, Thickness>(nameof(Padding));
        public static readonly BindableProperty TextTransformProperty = TextProps.Create<Label, TextTransform>(nameof(TextTransform), TextTransform.Default);

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public FormattedString FormattedText
        {
            get => (FormattedString)GetValue(FormattedTextProperty);
            set => SetValue(FormattedTextProperty, value);
        }

        public TextAlignment HorizontalTextAlignment
        {
            get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty);
            set => SetValue(HorizontalTextAlignmentProperty, value);
        }

        public TextAlignment VerticalTextAlignment
        {
            get => (TextAlignment)GetValue(VerticalTextAlignmentProperty);
            set => SetValue(VerticalTextAlignmentProperty, value);
        }

        public LineBreakMode LineBreakMode
        {
            get => (LineBreakMode)GetValue(LineBreakModeProperty);
            set => SetValue(LineBreakModeProperty, value);
        }

        public int MaxLines
        {
            get => (int)GetValue(MaxLinesProperty);
            set => SetValue(MaxLinesProperty, value);
        }

        public TextDecorations TextDecorations
        {
            get => (TextDecorations)GetValue(TextDecorationsProperty);
            set => SetValue(TextDecorationsProperty, value);
        }

        public TextType TextType
        {
            get => (TextType)GetValue(TextTypeProperty);
            set => SetValue(TextTypeProperty, value);
        }

        public double LineHeight
        {
            get => (double)GetValue(LineHeightProperty);
            set => SetValue(LineHeightProperty, value);
        }

        public Thickness Padding
        {
            get => (Thickness)GetValue(PaddingProperty);
            set => SetValue(PaddingProperty, value);
        }

        public TextTransform TextTransform
        {
            get => (TextTransform)GetValue(TextTransformProperty);
            set => SetValue(TextTransformProperty, value);
        }
    }

    [ContentProperty(nameof(Spans))]
    public class FormattedString : Element
    {
        readonly ObservableCollection<Span> spans = new ObservableCollection<Span>();

        public FormattedString()
        {
            spans.CollectionChanged += (s, e) =>
            {
                if (e.OldItems != null)
                {
                    foreach (Span span in e.OldItems)
                    {
                        RemoveLogicalChild(span);
                        span.PropertyChanged -= OnSpanChanged;
                    }
                }
                if (e.NewItems != null)
                {
                    foreach (Span span in e.NewItems)
                    {
                        AddLogicalChild(span);
                        span.PropertyChanged += OnSpanChanged;
                    }
                }
                OnPropertyChanged(nameof(Spans));
            };
        }

        public IList<Span> Spans => spans;

        void OnSpanChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) => OnPropertyChanged(nameof(Spans));

        public static implicit operator FormattedString(string text) => new FormattedString { Spans = { new Span { Text = text } } };

        public static explicit operator string(FormattedString formatted) => formatted.ToString();

        public override string ToString() => string.Concat(spans.Select(s => s.Text));
    }

    [ContentProperty(nameof(Text))]
    public class Span : GestureElement
    {
        public static readonly BindableProperty TextProperty = TextProps.Create<Span, string>(nameof(Text), "");
        public static readonly BindableProperty TextColorProperty = TextProps.Create<Span, Color>(nameof(TextColor), Color.Default);
        public static readonly BindableProperty BackgroundColorProperty = TextProps.Create<Span, Color>(nameof(BackgroundColor), Color.Default);
        /// <summary>
        /// As with FontView, the default is a fixed 14 here, where Xamarin.Forms works out the
        /// platform default.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty = TextProps.Create<Span, double>(nameof(FontSize), 14d);
        public static readonly BindableProperty FontFamilyProperty = TextProps.Create<Span, string>(nameof(FontFamily));
        public static readonly BindableProperty FontAttributesProperty = TextProps.Create<Span, FontAttributes>(nameof(FontAttributes));
        public static readonly BindableProperty TextDecorationsProperty = TextProps.Create<Span, TextDecorations>(nameof(TextDecorations));
        public static readonly BindableProperty StyleProperty = BindableProperty.Create(nameof(Style), typeof(Style), typeof(Span), null,
            propertyChanged: (b, o, n) =>
            {
                ((Style)o)?.Unapply(b);
                ((Style)n)?.Apply(b);
            });

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public Color BackgroundColor
        {
            get => (Color)GetValue(BackgroundColorProperty);
            set => SetValue(BackgroundColorProperty, value);
        }

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public string FontFamily
        {
            get => (string)GetValue(FontFamilyProperty);
            set => SetValue(FontFamilyProperty, value);
        }

        public FontAttributes FontAttributes
        {
            get => (FontAttributes)GetValue(FontAttributesProperty);
            set => SetValue(FontAttributesProperty, value);
        }

        public TextDecorations TextDecorations
        {
            get => (TextDecorations)GetValue(TextDecorationsProperty);
            set => SetValue(TextDecorationsProperty, value);
        }

        public Style Style
        {
            get => (Style)GetValue(StyleProperty);
            set => SetValue(StyleProperty, value);
        }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string oldTextValue, string newTextValue)
        {
            OldTextValue = oldTextValue;
            NewTextValue = newTextValue;
        }

        public string OldTextValue { get; }
        public string NewTextValue { get; }
    }

    public class InputView : FontView
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(InputView), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((InputView)b).TextChanged?.Invoke(b, new TextChangedEventArgs((string)o, (string)n)));
        public static readonly BindableProperty KeyboardProperty = BindableProperty.Create(nameof(Keyboard), typeof(Keyboard), typeof(InputView), Keyboard.Default);
        public static readonly BindableProperty MaxLengthProperty = BindableProperty.Create(nameof(MaxLength), typeof(int), typeof(InputView), int.MaxValue);
        public static readonly BindableProperty IsReadOnlyProperty = BindableProperty.Create(nameof(IsReadOnly), typeof(bool), typeof(InputView), false);
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(InputView), null);
        public static readonly BindableProperty PlaceholderColorProperty = BindableProperty.Create(nameof(PlaceholderColor), typeof(Color), typeof(InputView), Color.Default);

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Keyboard Keyboard
        {
            get => (Keyboard)GetValue(KeyboardProperty);
            set => SetValue(KeyboardProperty, value);
        }

        public int MaxLength
        {
            get => (int)GetValue(MaxLengthProperty);
            set => SetValue(MaxLengthProperty, value);
        }

        public bool IsReadOnly
        {
            get => (bool)GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public Color PlaceholderColor
        {
            get => (Color)GetValue(PlaceholderColorProperty);
            set => SetValue(PlaceholderColorProperty, value);
        }
    }

    public class Entry : InputView
    {
        public static readonly BindableProperty IsPasswordProperty = BindableProperty.Create(nameof(IsPassword), typeof(bool), typeof(Entry), false);
        public static readonly BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(Entry), TextAlignment.Start);
        public static readonly BindableProperty VerticalTextAlignmentProperty = BindableProperty.Create(nameof(VerticalTextAlignment), typeof(TextAlignment), typeof(Entry), TextAlignment.Center);
        public static readonly BindableProperty ReturnTypeProperty = BindableProperty.Create(nameof(ReturnType), typeof(ReturnType), typeof(Entry), ReturnType.Default);
        public static readonly BindableProperty ReturnCommandProperty = BindableProperty.Create(nameof(ReturnCommand), typeof(ICommand), typeof(Entry), null);
        public static readonly BindableProperty ClearButtonVisibilityProperty = BindableProperty.Create(nameof(ClearButtonVisibility), typeof(ClearButtonVisibility), typeof(Entry), ClearButtonVisibility.Never);
        /// <summary>
        /// This stub accepts any int, negative values included. Xamarin.Forms validates
        /// CursorPosition and rejects values below zero.
        /// </summary>
        public static readonly BindableProperty CursorPositionProperty = BindableProperty.Create(nameof(CursorPosition), typeof(int), typeof(Entry), 0);
        public static readonly BindableProperty IsTextPredictionEnabledProperty = BindableProperty.Create(nameof(IsTextPredictionEnabled), typeof(bool), typeof(Entry), true);

        /// <summary>
        /// Nothing in this stub raises Completed or runs ReturnCommand. In Xamarin.Forms the
        /// platform renderer reports that the user finished input through SendCompleted, which
        /// raises Completed and executes ReturnCommand.
        /// </summary>
        public event EventHandler Completed;

        public bool IsPassword
        {
            get => (bool)GetValue(IsPasswordProperty);
            set => SetValue(IsPasswordProperty, value);
        }

        public bool IsTextPredictionEnabled
        {
            get => (bool)GetValue(IsTextPredictionEnabledProperty);
            set => SetValue(IsTextPredictionEnabledProperty, value);
        }

        public TextAlignment HorizontalTextAlignment
        {
            get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty);
            set => SetValue(HorizontalTextAlignmentProperty, value);
        }

        public TextAlignment VerticalTextAlignment
        {
            get => (TextAlignment)GetValue(VerticalTextAlignmentProperty);
            set => SetValue(VerticalTextAlignmentProperty, value);
        }

        public ReturnType ReturnType
        {
            get => (ReturnType)GetValue(ReturnTypeProperty);
            set => SetValue(ReturnTypeProperty, value);
        }

        public ICommand ReturnCommand
        {
            get => (ICommand)GetValue(ReturnCommandProperty);
            set => SetValue(ReturnCommandProperty, value);
        }

        public ClearButtonVisibility ClearButtonVisibility
        {
            get => (ClearButtonVisibility)GetValue(ClearButtonVisibilityProperty);
            set => SetValue(ClearButtonVisibilityProperty, value);
        }

        public int CursorPosition
        {
            get => (int)GetValue(CursorPositionProperty);
            set => SetValue(CursorPositionProperty, value);
        }
    }

    public enum EditorAutoSizeOption
    {
        Disabled,
        TextChanges
    }

    public class Editor : InputView
    {
        public static readonly BindableProperty AutoSizeProperty = BindableProperty.Create(nameof(AutoSize), typeof(EditorAutoSizeOption), typeof(Editor), EditorAutoSizeOption.Disabled);

        public EditorAutoSizeOption AutoSize
        {
            get => (EditorAutoSizeOption)GetValue(AutoSizeProperty);
            set => SetValue(AutoSizeProperty, value);
        }

        /// <summary>
        /// This stub never raises it. In Xamarin.Forms the platform renderer raises it when editing
        /// ends.
        /// </summary>
        public event EventHandler Completed;
    }
}

// Stand-in for Xamarin.Forms: data templates, template selectors and bindable layouts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public class ElementTemplate : IDataTemplate
    {
        Func<object> loadTemplate;

        internal ElementTemplate()
        {
        }

        internal ElementTemplate(Type type) : this(() => Activator.CreateInstance(type))
        {
            if (type == null)
                throw new ArgumentNullException(nameof(type));
        }

        internal ElementTemplate(Func<object> loadTemplate)
        {
            this.loadTemplate = loadTemplate ?? throw new ArgumentNullException(nameof(loadTemplate));
        }

        Func<object> IDataTemplate.LoadTemplate
        {
            get => loadTemplate;
            set => loadTemplate = value;
        }

        public object CreateContent()
        {
            if (loadTemplate == null)
                throw new InvalidOperationException("LoadTemplate should not be null");
            if (this is DataTemplateSelector)
                throw new InvalidOperationException("Cannot call CreateContent directly on a DataTemplateSelector");
            var content = loadTemplate();
            if (content is BindableObject bindable && this is DataTemplate data)
                data.ApplyTo(bindable);
            return content;
        }
    }

    public class DataTemplate : ElementTemplate
    {
        public DataTemplate()
        {
        }

        public DataTemplate(Type type) : base(type)
        {
        }

        public DataTemplate(Func<object> loadTemplate) : base(loadTemplate)
        {
        }

        public IDictionary<BindableProperty, BindingBase> Bindings { get; } = new Dictionary<BindableProperty, BindingBase>();

        public IDictionary<BindableProperty, object> Values { get; } = new Dictionary<BindableProperty, object>();

        public void SetBinding(BindableProperty property, BindingBase binding) => Bindings[property] = binding;

        public void SetValue(BindableProperty property, object value) => Values[property] = value;

        internal void ApplyTo(BindableObject bindable)
        {
            foreach (var pair in Values)
                bindable.SetValue(pair.Key, pair.Value);
            foreach (var pair in Bindings)
                bindable.SetBinding(pair.Key, pair.Value);
        }

        internal static object CreateFor(DataTemplate template, object item, BindableObject container)
        {
            while (template is DataTemplateSelector selector)
                template = selector.SelectTemplate(item, container);
            if (template == null)
                return null;
            var content = template.CreateContent();
            if (content is BindableObject bindable)
                bindable.BindingContext = item;
            return content;
        }
    }

    public abstract class DataTemplateSelector : DataTemplate
    {
        public DataTemplate SelectTemplate(object item, BindableObject container)
        {
            var template = OnSelectTemplate(item, container);
            if (template is DataTemplateSelector)
                throw new NotSupportedException("DataTemplateSelector.OnSelectTemplate must not return another DataTemplateSelector");
            return template;
        }

        protected abstract DataTemplate OnSelectTemplate(object item, BindableObject container);
    }

    public static class BindableLayout
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.CreateAttached("ItemsSource", typeof(IEnumerable), typeof(Layout<View>), null,
            propertyChanged: (b, o, n) => Controller(b).SetSource((IEnumerable)n));
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.CreateAttached("ItemTemplate", typeof(DataTemplate), typeof(Layout<View>), null,
            propertyChanged: (b, o, n) => Controller(b).Rebuild());
        public static readonly BindableProperty ItemTemplateSelectorProperty = BindableProperty.CreateAttached("ItemTemplateSelector", typeof(DataTemplateSelector), typeof(Layout<View>), null,
            propertyChanged: (b, o, n) => Controller(b).Rebuild());
        static readonly BindableProperty ControllerProperty = BindableProperty.CreateAttached("BindableLayoutController", typeof(LayoutController), typeof(Layout<View>), null,
            defaultValueCreator: b => new LayoutController((Layout<View>)b));

        public static void SetItemsSource(BindableObject b, IEnumerable value) => b.SetValue(ItemsSourceProperty, value);
        public static DataTemplate GetItemTemplate(BindableObject b) => (DataTemplate)b.GetValue(ItemTemplateProperty);
        public static void SetItemTemplate(BindableObject b, DataTemplate value) => b.SetValue(ItemTemplateProperty, value);
        public static DataTemplateSelector GetItemTemplateSelector(BindableObject b) => (DataTemplateSelector)b.GetValue(ItemTemplateSelectorProperty);

        static LayoutController Controller(BindableObject b) => (LayoutController)b.GetValue(ControllerProperty);

        sealed class LayoutController
        {
            readonly Layout<View> layout;
            IEnumerable source;

            public LayoutController(Layout<View> layout)
            {
                this.layout = layout;
            }

            public void SetSource(IEnumerable value)
            {
                if (source is INotifyCollectionChanged oldNotifier)
                    oldNotifier.CollectionChanged -= OnCollectionChanged;
                source = value;
                if (source is INotifyCollectionChanged newNotifier)
                    newNotifier.CollectionChanged += OnCollectionChanged;
                Rebuild();
            }

            /// <summary>
            /// Every change to the source clears the layout and builds every item view again,
            /// whatever the change's action, so all views are new objects after each add or remove.
            /// Xamarin.Forms instead applies adds, removes, moves and replaces to the children one
            /// at a time and keeps the other views.
            /// </summary>
            void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => Rebuild();

            View CreateItemView(object item)
            {
                var template = GetItemTemplate(layout) ?? GetItemTemplateSelector(layout);
                if (template == null)
                    return new Label { Text = item?.ToString(), BindingContext = item };
                var content = DataTemplate.CreateFor(template, item, layout);
                if (content is ViewCell cell && cell.View is View view)
                {
                    cell.View = null;
                    view.BindingContext = item;
                    return view;
                }
                return content as View;
            }

            public void Rebuild()
            {
                layout.Children.Clear();
                if (source == null)
                    return;
                foreach (var item in source.Cast<object>().ToList())
                {
                    var view = CreateItemView(item);
                    if (view != null)
                        layout.Children.Add(view);
                }
            }
        }
    }
}

namespace Xamarin.Forms.Internals
{
    public interface IDataTemplate
    {
        Func<object> LoadTemplate { get; set; }
    }
}

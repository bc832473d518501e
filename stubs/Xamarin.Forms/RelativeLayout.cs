// Stand-in for Xamarin.Forms: RelativeLayout keeps its constraints; nothing is measured.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms.Xaml;

namespace Xamarin.Forms
{
    public enum ConstraintType
    {
        RelativeToParent,
        RelativeToView,
        Constant
    }

    public sealed class Constraint
    {
        Func<RelativeLayout, double> measure;

        public static Constraint Constant(double size) => new Constraint { measure = p => size };

        public static Constraint RelativeToParent(Func<RelativeLayout, double> measure) => new Constraint { measure = measure };

        public static Constraint RelativeToView(View view, Func<RelativeLayout, View, double> measure) => new Constraint { measure = p => measure(p, view) };

        internal double Compute(RelativeLayout parent) => measure(parent);
    }

    public class ConstraintExpression : IMarkupExtension<Constraint>
    {
        public double Constant { get; set; }
        public string ElementName { get; set; }
        public double Factor { get; set; }
        public string Property { get; set; }
        public ConstraintType Type { get; set; }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);

        public Constraint ProvideValue(IServiceProvider serviceProvider)
        {
            switch (Type)
            {
                case ConstraintType.RelativeToParent:
                    return Constraint.RelativeToParent(p => Read(p) * Factor + Constant);
                case ConstraintType.RelativeToView:
                    var references = serviceProvider?.GetService(typeof(IReferenceProvider)) as IReferenceProvider;
                    var view = references?.FindByName(ElementName) as View;
                    return Constraint.RelativeToParent(p => Read(view ?? (VisualElement)p.FindByName(ElementName)) * Factor + Constant);
                default:
                    return Constraint.Constant(Constant);
            }
        }

        double Read(VisualElement element)
        {
            if (element == null)
                return 0;
            switch (Property)
            {
                case "X": return element.X;
                case "Y": return element.Y;
                case "Width": return element.Width;
                case "Height": return element.Height;
                default: return 0;
            }
        }
    }

    public class RelativeLayout : Layout<View>
    {
        public static readonly BindableProperty XConstraintProperty = BindableProperty.CreateAttached("XConstraint", typeof(Constraint), typeof(RelativeLayout), null);
        public static readonly BindableProperty YConstraintProperty = BindableProperty.CreateAttached("YConstraint", typeof(Constraint), typeof(RelativeLayout), null);
        public static readonly BindableProperty WidthConstraintProperty = BindableProperty.CreateAttached("WidthConstraint", typeof(Constraint), typeof(RelativeLayout), null);
        public static readonly BindableProperty HeightConstraintProperty = BindableProperty.CreateAttached("HeightConstraint", typeof(Constraint), typeof(RelativeLayout), null);

        RelativeChildren relativeChildren;

        public new IRelativeList<View> Children => relativeChildren ?? (relativeChildren = new RelativeChildren(base.Children));

        public interface IRelativeList<T> : IList<T> where T : View
        {
            void Add(T view, Constraint xConstraint = null, Constraint yConstraint = null, Constraint widthConstraint = null, Constraint heightConstraint = null);
        }

        sealed class RelativeChildren : Collection<View>, IRelativeList<View>
        {
            public RelativeChildren(IList<View> inner) : base(inner)
            {
            }

            public void Add(View view, Constraint xConstraint = null, Constraint yConstraint = null, Constraint widthConstraint = null, Constraint heightConstraint = null)
            {
                SetXConstraint(view, xConstraint);
                SetYConstraint(view, yConstraint);
                SetWidthConstraint(view, widthConstraint);
                SetHeightConstraint(view, heightConstraint);
                base.Add(view);
            }
        }

        public static Constraint GetXConstraint(BindableObject b) => (Constraint)b.GetValue(XConstraintProperty);
        public static void SetXConstraint(BindableObject b, Constraint value) => b.SetValue(XConstraintProperty, value);
        public static Constraint GetYConstraint(BindableObject b) => (Constraint)b.GetValue(YConstraintProperty);
        public static void SetYConstraint(BindableObject b, Constraint value) => b.SetValue(YConstraintProperty, value);
        public static Constraint GetWidthConstraint(BindableObject b) => (Constraint)b.GetValue(WidthConstraintProperty);
        public static void SetWidthConstraint(BindableObject b, Constraint value) => b.SetValue(WidthConstraintProperty, value);
        public static Constraint GetHeightConstraint(BindableObject b) => (Constraint)b.GetValue(HeightConstraintProperty);
        public static void SetHeightConstraint(BindableObject b, Constraint value) => b.SetValue(HeightConstraintProperty, value);
    }
}

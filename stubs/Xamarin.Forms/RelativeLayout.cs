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

    // Kept on the views as given: nothing is measured, so nothing evaluates them.
    public sealed class Constraint
    {
        /// <summary>
        /// The measure function is dropped and an empty constraint is returned, unlike
        /// Xamarin.Forms, which evaluates it against the layout; RelativeToView below does the
        /// same.
        /// </summary>
        public static Constraint RelativeToParent(Func<RelativeLayout, double> measure) => new Constraint();

        public static Constraint RelativeToView(View view, Func<RelativeLayout, View, double> measure) => new Constraint();
    }

    public class ConstraintExpression : IMarkupExtension<Constraint>
    {
        public double Constant { get; set; }
        public string ElementName { get; set; }
        public double Factor { get; set; }
        public string Property { get; set; }
        public ConstraintType Type { get; set; }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);

        /// <summary>
        /// Every property set on the expression is ignored here, whereas Xamarin.Forms builds the
        /// constraint from them.
        /// </summary>
        public Constraint ProvideValue(IServiceProvider serviceProvider) => new Constraint();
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

        public static void SetXConstraint(BindableObject b, Constraint value) => b.SetValue(XConstraintProperty, value);
        public static void SetYConstraint(BindableObject b, Constraint value) => b.SetValue(YConstraintProperty, value);
        public static void SetWidthConstraint(BindableObject b, Constraint value) => b.SetValue(WidthConstraintProperty, value);
        public static void SetHeightConstraint(BindableObject b, Constraint value) => b.SetValue(HeightConstraintProperty, value);
    }
}

/*
 * A generic MAUI behavior base that remembers the element it is attached to. It keeps the
 * behavior's own BindingContext equal to that element's, so bindings declared on the behavior
 * resolve against the same object.
 */
using System;

using Microsoft.Maui.Controls;

namespace MenuMakerDesktop.Behaviors
{
    public class BehaviorBase<T> : Behavior<T> where T : BindableObject
    {
        public T AssociatedObject { get; private set; }

        protected override void OnAttachedTo(T bindable)
        {
            base.OnAttachedTo(bindable);
            AssociatedObject = bindable;

            if (bindable.BindingContext != null)
                BindingContext = bindable.BindingContext;

            bindable.BindingContextChanged += OnBindingContextChanged;
        }

        protected override void OnDetachingFrom(T bindable)
        {
            base.OnDetachingFrom(bindable);

            // The handler is removed before AssociatedObject is cleared, so a late context change
            // cannot reach the null read below.
            bindable.BindingContextChanged -= OnBindingContextChanged;

            AssociatedObject = null;
        }

        void OnBindingContextChanged(object sender, EventArgs e)
        {
            OnBindingContextChanged();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            BindingContext = AssociatedObject.BindingContext;
        }
    }
}

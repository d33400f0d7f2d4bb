/*
 * Freezable that holds a single object in the BindingTarget dependency property, so a binding can
 * be declared on it as a resource and its value read from there.
 */
namespace SellaVio.ValidationRuleBindings
{
    public class DataResource : System.Windows.Freezable
    {
        public object BindingTarget
        {
            get { return GetValue(BindingTargetProperty); }
            set { SetValue(BindingTargetProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty BindingTargetProperty =
            System.Windows.DependencyProperty
                .Register("BindingTarget", typeof(object), typeof(DataResource),
                    new System.Windows.UIPropertyMetadata(null));

        /// <summary>
        /// Creates an instance of the runtime type, so derived classes are cloned as themselves
        /// without their own override.
        /// </summary>
        protected override System.Windows.Freezable CreateInstanceCore()
        {
            return (System.Windows.Freezable)
                 System.Activator.CreateInstance(this.GetType());
        }

        protected sealed override void CloneCore(System.Windows.Freezable sourceFreezable)
        {
            base.CloneCore(sourceFreezable);
        }
    }
}

/*
 * Abstract base that maps view model types to setup actions. An action is run when an instance of
 * exactly that runtime type is applied. Registrations live in one dictionary that the constructors
 * supply or create. RegisterFlowFrom adds or replaces entries, UnregisterFlowFrom removes them,
 * and ApplyFlowIfRegistred looks them up.
 */
using System;
using System.Collections.Generic;

namespace Velrenia.MyScan.Shared.Services
{
    public abstract class UIFLowService : IUIFlowService
    {
        public Type PreviousViewModel { get; set; }

        private readonly IDictionary<Type, Action<object>> _registredFlows = new Dictionary<Type, Action<object>>();

        protected UIFLowService(IDictionary<Type, Action<object>> registredFlows)
        {
            // A supplied dictionary replaces the inline one and is used by reference, so entries
            // added here appear in the caller's dictionary too.
            _registredFlows = registredFlows ?? throw new ArgumentNullException(nameof(registredFlows));
        }

        protected UIFLowService()
        {
        }

        /// <summary>
        /// Matches on the instance's exact runtime type, so a flow registered for a base type is
        /// not applied to a derived instance. Returns false when nothing is registered.
        /// </summary>
        public bool ApplyFlowIfRegistred(object instance) => ApplyIfRegistred(instance, instance.GetType());

        private bool ApplyIfRegistred(object instance, Type key)
        {
            bool applyResult = false;

            if (_registredFlows.ContainsKey(key))
            {
                _registredFlows[key](instance);

                applyResult = true;
            }

            return applyResult;
        }

        /// <summary>
        /// Registering the same type again replaces the earlier action. The stored wrapper casts
        /// the object back to ViewModelType before calling it.
        /// </summary>
        public void RegisterFlowFrom<ViewModelType>(Action<ViewModelType> registerNavigations)
            => _registredFlows[typeof(ViewModelType)] = instance => registerNavigations((ViewModelType)instance);

        /// <summary>
        /// Does nothing when the type was never registered.
        /// </summary>
        public void UnregisterFlowFrom<ViewModelType>()
        {
            var type = typeof(ViewModelType);

            if (_registredFlows.ContainsKey(type))
            {
                _registredFlows.Remove(type);
            }
        }
    }
}

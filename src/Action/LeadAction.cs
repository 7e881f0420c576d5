/*
 * Wraps a lead component, exposing its voltage as read-only and its precision as read-write. A
 * successful BindComponent stores the component. Before that, reads give 0 and precision writes
 * are dropped.
 */
namespace TellaTor
{
    using Autofac;
    using ASETool;
    using UnityEngine;

    [RegisterAttribute(Singleton = false)]
    internal class LeadAction : BaseCircuitAction, ILeadAction, IBaseCircuitAction
    {
        private Nd.Lab.CircuitSDK.Components.LeadComponent lead_comp;

        /// <summary>
        /// A lead has one port, id "0". A fresh array is built on each read, so a caller that
        /// changes the returned array does not affect later reads.
        /// </summary>
        public override string[] PortIDs => new string[] { "0" };

        [KVC("Voltage", KVCAttribute.KVCType.ActionAttribute)]
        public double Voltage => lead_comp == null ? 0 : lead_comp.Voltage;

        [KVC("Precision", KVCAttribute.KVCType.ActionAttribute)]
        public int Precision
        {
            get => lead_comp == null ? 0 : lead_comp.Precision;
            set
            {
                if (lead_comp != null)
                {
                    ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>> LeadAction {0} Precision = {1}", ID, value);
                    lead_comp.Precision = value;
                }
            }
        }

        public override bool BindComponent(string componentId)
        {
            // An unknown id or a component of another type makes the cast null, so the method
            // returns false and keeps the prior binding.
            var component = circuit.GetComponentById(componentId) as Nd.Lab.CircuitSDK.Components.LeadComponent;
            if (component != null)
            {
                this.component = component;
                lead_comp = component;
                BindEngineUpdateEvent();
                return true;
            }
            else return false;
        }

        object IBaseCircuitAction.Get(string attributeName)
        {
            return Get(attributeName);
        }

        void IBaseCircuitAction.Set(string attributeName, object value)
        {
            Set(attributeName, value);
        }

    }


}

/*
 * Copies a parent VehicleType's property values into this vehicle type by reflection, and returns
 * this so that calls can be chained.
 */
using System.Reflection;
using Shared.Business.Storage.Bo;

namespace Shared.Business.Components.Branch.Delivery
{
    public partial class OrderVehicleType
    {
        /// <summary>Copies every readable and writable property of the parent vehicle type into this one.</summary>
        public OrderVehicleType MappingByParent(VehicleType parent)
        {
            if (parent == null)
            {
                return this;
            }

            foreach (var property in typeof(VehicleType).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Indexers and properties that cannot be both read and written are skipped. Only
                // the public instance properties declared through VehicleType are considered.
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                {
                    property.SetValue(this, property.GetValue(parent));
                }
            }

            return this;
        }
    }
}

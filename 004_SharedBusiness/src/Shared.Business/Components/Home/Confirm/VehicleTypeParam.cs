/*
 * Carries the vehicle list, the currently active vehicle and the callback run when the user picks
 * one.
 */
using Shared.Business.Storage.Bo;
using System;
using System.Collections.Generic;

namespace Shared.Business.Components.Home.Confirm
{
    public class VehicleTypeParam
    {
        public List<VehicleType> VehicleTypes { get; set; }
        public VehicleTypeModel ActiveVehicleType { get; set; }
        public Action<VehicleTypeModel> AcceptAction { get; set; }
    }
}

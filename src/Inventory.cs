/*
 * The player's owned items. GetVehicleByType returns the first item whose catalog id equals the
 * vehicle type's enum name, or null when none matches.
 */
using System;
using System.Collections.Generic;

namespace CoreGame
{
    [Serializable]
    public class Inventory
    {
        public List<Item> items = new List<Item>();

        public bool IsEmpty
        {
            get { return items.Count == 0; }
        }

        public Item GetVehicleByType(VehicleType vehicleType)
        {
            return items.Find(item => item.id == vehicleType.ToString());
        }
    }
}

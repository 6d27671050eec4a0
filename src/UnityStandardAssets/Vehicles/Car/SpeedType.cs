/*
 * Selects miles per hour or kilometres per hour as the speed unit.
 */
using UnityEngine;




namespace UnityStandardAssets.Vehicles.Car
{
    internal enum SpeedType
    {
        MPH,
        KPH
    }
}

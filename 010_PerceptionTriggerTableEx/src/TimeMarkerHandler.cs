/*
 * Callback signature reporting a Timemarker together with its index and trigger number.
 */
using Perception.Components;

namespace Perception.TriggerTableEx
{
    public delegate void TimeMarkerEventHandler(object sender, int IndexNr, int TriggerNumber, Timemarker aTimemarker);
}

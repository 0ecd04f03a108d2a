/*
 * Contract with two settable string properties, LinkedDisplay1 and LinkedDisplay2, for
 * implementers.
 */
using Perception.Components;
using Perception.Interfaces;

namespace Perception.TriggerTableEx
{
    public interface ITriggerTableEx
    {
        string LinkedDisplay1 { get; set; }
        string LinkedDisplay2 { get; set; }
    }
}

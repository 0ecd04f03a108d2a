/*
 * Declares an assembly-internal callback whose only argument is the Parser raising it.
 */
namespace Perception.ZENLELIX.XYDisplay
{
    internal delegate void ParserEvent(Parser sender);
}

/*
 * Contract for a selectable language: a display Name and a culture Code.
 */
namespace ExtLibrary.Languages
{
    public abstract class LanguageBase
    {
        public abstract string Name { get; }

        public abstract string Code { get; }
    }
}

using FilterComponents;

namespace BDataManager.Interfaces
{
    public interface IMultivalueSupport
    {
        MultivalueScenarios DefaultMultivalueScenario { get; }
        /// <summary>
        /// Values are powers of two, so this may hold several scenarios combined as flags.
        /// </summary>
        MultivalueScenarios SupportedMultivalueScenarios { get; }   //also can be used as a flag
    }
}

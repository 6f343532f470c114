/*
 * Contract for one function unit of a module, identified only by its string ID.
 */
namespace Communication.Function
{
    public interface IFunction
    {
        string FunctionID { get; }
    }
}

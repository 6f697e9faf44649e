namespace Ralsatra.Theme.Bindings
{
    /// <summary>
    /// Marks the validation rules of this library, whose errors the views pass on to their view
    /// model.
    /// </summary>
    public interface IRalsatraValidationRule
    {
    }
}

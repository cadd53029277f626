namespace Teldara.Interfaces
{
    public interface IEmailValidation
    {
        /// <summary>
        /// Returns whether the given string passes validation, despite its parameter name.
        /// </summary>
        bool Mail(string number);
    }
}

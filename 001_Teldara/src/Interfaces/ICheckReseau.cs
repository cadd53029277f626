namespace Teldara.Interfaces
{
    public interface ICheckReseau
    {


        /// <summary>
        /// Returns a string value from the platform implementation.
        /// </summary>
        string Num_R();


    }
}

namespace Sytevo.CommonLib.Http
{
    /// <summary>
    /// A pair that stands in place of a failed response: error, then message.
    /// </summary>
    public class ErrorResponse<T1, T2>
    {
        public T1 error;
        public T2 message;

        public ErrorResponse(T1 error, T2 message)
        {
            this.error = error;
            this.message = message;
        }
    }
}

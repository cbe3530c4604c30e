namespace DorneRix.Provider.API.Models
{
    /// <summary>Whether an operation succeeded, and its error when not.</summary>
    public class BaseResponse
    {
        public bool Successful { get; set; }

        public string ErrorCode { get; set; }

        public string ErrorMessage { get; set; }
    }
}

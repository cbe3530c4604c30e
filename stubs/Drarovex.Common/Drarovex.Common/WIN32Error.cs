// Stand-in for the common library's Win32 error numbers.
namespace Drarovex.Common
{
    public enum WIN32Error
    {
        SUCCESS = 0,
        INVALID_HANDLE = 6,
        NO_MORE_ITEMS = 259,
        UNKNOWN_PRODUCT = 1605
    }
}

/* Native stand-in for CompactEncodingDetector.so (the detector library, on Windows
 * CompactEncodingDetector_x64.dll / _x86.dll; not available here): DetectEncoding hands the
 * bytes to Debian's libuchardet and returns the name of the encoding it finds, or an empty
 * string when nothing can be told. */
#include <string.h>
#include <uchardet/uchardet.h>

static char detected[64];

const char *DetectEncoding(const char *text, int text_length, int *bytes_consumed, int *is_reliable)
{
    uchardet_t detector = uchardet_new();
    detected[0] = '\0';
    if (text_length > 0 && uchardet_handle_data(detector, text, (size_t)text_length) == 0)
    {
        uchardet_data_end(detector);
        strncpy(detected, uchardet_get_charset(detector), sizeof(detected) - 1);
        detected[sizeof(detected) - 1] = '\0';
    }
    uchardet_delete(detector);
    *bytes_consumed = text_length;
    *is_reliable = detected[0] != '\0';
    return detected;
}

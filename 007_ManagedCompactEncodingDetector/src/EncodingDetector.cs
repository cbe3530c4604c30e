using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace ManagedCompactEncodingDetector
{
    public class EncodingDetector
    {
        const int MaximumBytesRead = 10485760;

        [DllImport("./CompactEncodingDetector.so", EntryPoint = "DetectEncoding")]
        private static extern IntPtr DetectEncodingLinux(IntPtr text, int text_length, out int bytes_consumed,
            out bool is_reliable);

        [DllImport("CompactEncodingDetector_x64.dll", EntryPoint = "DetectEncoding")]
        private static extern IntPtr DetectEncodingWin64(IntPtr text, int text_length, out int bytes_consumed,
            out bool is_reliable);

        [DllImport("CompactEncodingDetector_x86.dll", EntryPoint = "DetectEncoding")]
        private static extern IntPtr DetectEncodingWin32(IntPtr text, int text_length, out int bytes_consumed,
            out bool is_reliable);

        /// <summary>
        /// Detect the encoding of a texxt
        /// </summary>
        /// <param name="inputStream">a stream to detetct the encoding of </param>
        /// <returns>the detected enoding or NULL</returns>
        public Encoding Detect(Stream inputStream)
        {
            // The cap is 10 * 1024 * 1024 bytes, so a 25 MB stream yields 10485760. The cast to
            // int is always in range. Length is read outside the try, so streams without a length
            // throw to the caller.
            var bytesRead = (int)Math.Min(inputStream.Length, MaximumBytesRead);
            var inputBytes = new byte[bytesRead];
            inputStream.Read(inputBytes, 0, bytesRead);

            // The native call takes a raw pointer, so the bytes are copied into unmanaged memory.
            var unmanagedPointer = Marshal.AllocHGlobal(bytesRead);

            try
            {
                Marshal.Copy(inputBytes, 0, unmanagedPointer, bytesRead);

                string result;
                int bytesConsumed;
                bool isReliable;

                var retvalue = DetectEncoding(unmanagedPointer, bytesRead, out bytesConsumed, out isReliable);

                // The name is copied into a managed string. The native pointer itself is not freed
                // here.
                result = Marshal.PtrToStringAnsi(retvalue);

                //we have no result. We failed...
                if (String.IsNullOrEmpty(result))
                {
                    return null;
                }
                //we managed to decode an encoding name to decode this encoding and instantiate
                return Encoding.GetEncoding(result.ToLower());
            }
            catch
            {
                // Any failure, including a name that Encoding.GetEncoding does not know, ends up
                // as null.
                return null;
            }
            finally
            {
                // Runs on every path, including the early returns.
                Marshal.FreeHGlobal(unmanagedPointer);
            }
        }

        /// <summary>
        /// Low level detection of encoding and call the native code
        /// </summary>
        /// <param name="text">text to decode</param>
        /// <param name="length">text length</param>
        /// <param name="bytesConsumed">bytes consumed for decoding</param>
        /// <param name="isReliable">is this encoding reliable</param>
        /// <returns>a encoding name or NULL</returns>
        private static IntPtr DetectEncoding(IntPtr text, int length, out int bytesConsumed, out bool isReliable)
        {
            // On Unix the shared object is used; otherwise the process bitness picks the import,
            // so only the DLL matching the running process is loaded, at the first call.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                return DetectEncodingLinux(text, length, out bytesConsumed, out isReliable);
            }

            if (Environment.Is64BitProcess)
            {
                return DetectEncodingWin64(text, length, out bytesConsumed, out isReliable);
            }

            return DetectEncodingWin32(text, length, out bytesConsumed, out isReliable);
        }
    }
}

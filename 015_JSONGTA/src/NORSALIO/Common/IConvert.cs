/*
 * Contract for saving a bitmap to a path, or writing between image streams.
 */
using System.Drawing;
using System.IO;

namespace NORSALIO.Common
{
    public interface IConvert
    {
        void Save(Bitmap image, string path);
        void Save(Stream fromImage, Stream toImage);
    }
}

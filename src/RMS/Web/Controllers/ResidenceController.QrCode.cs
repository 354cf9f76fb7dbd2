// The QR code picture of ResidenceController.GetQrcodeById.
using QRCoder;

namespace RMS.Web.Controllers
{
    public partial class ResidenceController
    {
        // The text as a PNG QR code, base64-encoded.
        private static string GenerateQRCode(string text)
        {
            using var qrGenerator = new QRCodeGenerator();
            using var qrCode = qrGenerator.CreateQrCode(text, QRCodeGenerator.ECCLevel.Q);
            return Convert.ToBase64String(new PngByteQRCode(qrCode).GetGraphic(20));
        }
    }
}

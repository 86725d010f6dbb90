// Stands in for the Syncfusion PDF library's security layer (Syncfusion.Pdf.Security): opening a
// protected document with a password and protecting the saved copy again. Hands on to PDFsharp.
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using PdfSharp.Pdf.IO;
using SharpDocument = PdfSharp.Pdf.PdfDocument;

namespace Syncfusion.Pdf.Security
{
    /// <summary>
    /// How a loaded document was protected and how its saved copy is protected again. PDFsharp
    /// modifies a protected document only when given the owner password; with the user password
    /// (or none, when the user password is empty) the document is read in import mode and then made
    /// writable. PDFsharp writes a saved document without protection unless passwords are set, so
    /// Apply sets them before each save: the password that opened the document keeps opening it,
    /// with the document's own permissions.
    /// </summary>
    internal sealed class PdfDocumentSecurity
    {
        internal const string PasswordMessage = "Password is required or incorrect.";

        private static readonly byte[] PasswordPadding =
        {
            0x28, 0xBF, 0x4E, 0x5E, 0x4E, 0x75, 0x8A, 0x41, 0x64, 0x00, 0x4E, 0x56, 0xFF, 0xFA, 0x01, 0x08,
            0x2E, 0x2E, 0x00, 0xB6, 0xD0, 0x68, 0x3E, 0x80, 0x2F, 0x0C, 0xA9, 0xFE, 0x64, 0x53, 0x69, 0x7A,
        };

        private int version;
        private int revision;
        private int keyLength;
        private bool aes;
        private bool encryptMetadata = true;
        private bool permitPrint;
        private bool permitModify;
        private bool permitExtract;
        private bool permitAnnotations;
        private bool permitFormsFill;
        private bool permitAssemble;
        private bool permitFullQualityPrint;

        private PdfDocumentSecurity()
        {
        }

        /// <summary>True when the source document was encrypted.</summary>
        internal bool IsEncrypted { get; private set; }

        /// <summary>True when the password given was the owner password (or none was needed).</summary>
        internal bool OpenedWithOwnerRights { get; private set; }

        /// <summary>The user password the saved copy gets.</summary>
        internal string UserPassword { get; private set; } = string.Empty;

        /// <summary>The owner password the saved copy gets.</summary>
        internal string OwnerPassword { get; private set; } = string.Empty;

        /// <summary>The password that opens the saved copy with the same rights as now.</summary>
        internal string? ReopenPassword { get; private set; }

        /// <summary>
        /// Opens the bytes with PDFsharp. A missing or wrong password throws PdfException with the
        /// message "Password is required or incorrect."; any other read failure throws PdfException too.
        /// </summary>
        internal static SharpDocument Open(byte[] bytes, string? password, out PdfDocumentSecurity security)
        {
            security = new PdfDocumentSecurity();
            SharpDocument document;
            try
            {
                try
                {
                    document = PdfReader.Open(new MemoryStream(bytes, false), password, PdfDocumentOpenMode.Modify);
                    security.OpenedWithOwnerRights = true;
                }
                catch (PdfReaderException e) when (IsOwnerPasswordRequired(e))
                {
                    // The password is the user password (or the user password is empty): read
                    // everything in import mode, then let the document be changed and saved.
                    document = PdfReader.Open(new MemoryStream(bytes, false), password, PdfDocumentOpenMode.Import);
                    MakeWritable(document);
                    security.OpenedWithOwnerRights = false;
                }
            }
            catch (PdfReaderException e) when (IsPasswordProblem(e))
            {
                throw new PdfException(PasswordMessage, e);
            }
            catch (PdfException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new PdfException("The PDF document could not be read: " + e.Message, e);
            }

            security.Read(document, bytes, password);
            return document;
        }

        /// <summary>Sets the passwords, encryption and permissions on the document about to be saved.</summary>
        internal void Apply(SharpDocument document)
        {
            if (!IsEncrypted)
            {
                return;
            }

            var handler = document.SecurityHandler;
            switch (version)
            {
                case 1:
                    handler.SetEncryptionToV1();
                    break;
                case 2:
                case 3:
                    handler.SetEncryptionToV2(Math.Clamp(keyLength / 8 * 8, 40, 128));
                    break;
                case 4:
                    if (aes)
                        handler.SetEncryptionToV4UsingAES(encryptMetadata);
                    else
                        handler.SetEncryptionToV4UsingRC4(encryptMetadata);
                    break;
                default:
                    handler.SetEncryptionToV5(encryptMetadata);
                    break;
            }

            var settings = document.SecuritySettings;
            settings.UserPassword = UserPassword;
            settings.OwnerPassword = OwnerPassword;
            settings.PermitPrint = permitPrint;
            settings.PermitModifyDocument = permitModify;
            settings.PermitExtractContent = permitExtract;
            settings.PermitAnnotations = permitAnnotations;
            settings.PermitFormsFill = permitFormsFill;
            settings.PermitAssembleDocument = permitAssemble;
            settings.PermitFullQualityPrint = permitFullQualityPrint;
        }

        private void Read(SharpDocument document, byte[] bytes, string? password)
        {
            var elements = document.SecurityHandler.Elements;
            IsEncrypted = elements.ContainsKey("/Filter");
            if (!IsEncrypted)
            {
                ReopenPassword = null;
                return;
            }

            version = elements.GetInteger("/V");
            revision = elements.GetInteger("/R");
            keyLength = elements.ContainsKey("/Length") ? elements.GetInteger("/Length") : 40;
            var filters = elements.GetDictionary("/CF");
            var standard = filters?.Elements.GetDictionary("/StdCF");
            aes = standard != null && standard.Elements.GetName("/CFM") == "/AESV2";
            encryptMetadata = !elements.ContainsKey("/EncryptMetadata") || elements.GetBoolean("/EncryptMetadata");

            var settings = document.SecuritySettings;
            permitPrint = settings.PermitPrint;
            permitModify = settings.PermitModifyDocument;
            permitExtract = settings.PermitExtractContent;
            permitAnnotations = settings.PermitAnnotations;
            permitFormsFill = settings.PermitFormsFill;
            permitAssemble = settings.PermitAssembleDocument;
            permitFullQualityPrint = settings.PermitFullQualityPrint;

            if (OpenedWithOwnerRights)
            {
                // The owner password was given. The user password is recovered from /O where the
                // revision allows it; otherwise it is empty when the document opens without one,
                // and else the owner password stands in for it.
                OwnerPassword = password ?? string.Empty;
                string? user = RecoverUserPassword(elements, OwnerPassword);
                if (user == null)
                    user = OpensWithoutPassword(bytes) ? string.Empty : OwnerPassword;
                UserPassword = user;
                ReopenPassword = OwnerPassword;
            }
            else
            {
                // Only the user password is known: the saved copy keeps it and the document's
                // permissions; its owner password is a new one that nobody holds.
                UserPassword = password ?? string.Empty;
                OwnerPassword = Guid.NewGuid().ToString("N");
                ReopenPassword = UserPassword;
            }
        }

        private static bool OpensWithoutPassword(byte[] bytes)
        {
            try
            {
                PdfReader.Open(new MemoryStream(bytes, false), string.Empty, PdfDocumentOpenMode.Import).Dispose();
                return true;
            }
            catch (PdfReaderException)
            {
                return false;
            }
        }

        /// <summary>
        /// Recovers the user password from the /O entry with the owner password (PDF 32000-1,
        /// 7.6.3.4, algorithm 7), for revisions 2 to 4. Returns null for other revisions.
        /// </summary>
        private string? RecoverUserPassword(PdfSharp.Pdf.PdfDictionary.DictionaryElements elements, string ownerPassword)
        {
            if (revision < 2 || revision > 4)
                return null;
            var oEntry = elements["/O"] as PdfSharp.Pdf.PdfString;
            if (oEntry == null)
                return null;
            byte[] o = Latin1(oEntry.Value);
            if (o.Length < 32)
                return null;

            byte[] padded = Pad(ownerPassword);
            byte[] hash = MD5.HashData(padded);
            int n = revision == 2 ? 5 : Math.Max(5, Math.Min(16, keyLength / 8));
            if (revision >= 3)
            {
                for (int i = 0; i < 50; i++)
                    hash = MD5.HashData(hash.AsSpan(0, n).ToArray());
            }

            byte[] key = hash.AsSpan(0, n).ToArray();
            byte[] result = o.AsSpan(0, 32).ToArray();
            if (revision == 2)
            {
                result = Rc4(key, result);
            }
            else
            {
                for (int i = 19; i >= 0; i--)
                {
                    var stepKey = new byte[key.Length];
                    for (int k = 0; k < key.Length; k++)
                        stepKey[k] = (byte)(key[k] ^ i);
                    result = Rc4(stepKey, result);
                }
            }

            // The result is the user password followed by the start of the padding string.
            for (int length = 0; length <= 32; length++)
            {
                bool padFollows = true;
                for (int k = length; k < 32; k++)
                {
                    if (result[k] != PasswordPadding[k - length])
                    {
                        padFollows = false;
                        break;
                    }
                }

                if (padFollows)
                    return Encoding.Latin1.GetString(result, 0, length);
            }

            return null;
        }

        private static byte[] Pad(string password)
        {
            byte[] bytes = Encoding.Latin1.GetBytes(password);
            var padded = new byte[32];
            int count = Math.Min(32, bytes.Length);
            Array.Copy(bytes, padded, count);
            Array.Copy(PasswordPadding, 0, padded, count, 32 - count);
            return padded;
        }

        private static byte[] Latin1(string value)
        {
            var bytes = new byte[value.Length];
            for (int i = 0; i < value.Length; i++)
                bytes[i] = (byte)value[i];
            return bytes;
        }

        private static byte[] Rc4(byte[] key, byte[] data)
        {
            var s = new byte[256];
            for (int i = 0; i < 256; i++)
                s[i] = (byte)i;
            for (int i = 0, j = 0; i < 256; i++)
            {
                j = (j + s[i] + key[i % key.Length]) & 0xFF;
                (s[i], s[j]) = (s[j], s[i]);
            }

            var output = new byte[data.Length];
            for (int k = 0, i = 0, j = 0; k < data.Length; k++)
            {
                i = (i + 1) & 0xFF;
                j = (j + s[i]) & 0xFF;
                (s[i], s[j]) = (s[j], s[i]);
                output[k] = (byte)(data[k] ^ s[(s[i] + s[j]) & 0xFF]);
            }

            return output;
        }

        private static bool IsOwnerPasswordRequired(PdfReaderException e) =>
            e.Message.Contains("owner password", StringComparison.OrdinalIgnoreCase);

        private static bool IsPasswordProblem(PdfReaderException e) =>
            e.Message.Contains("password", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// PDFsharp reads a document opened in import mode completely but refuses to change or save
        /// it; this turns it into a modifiable document (PDFsharp 6.2.4 keeps the mode in one field).
        /// </summary>
        private static void MakeWritable(SharpDocument document)
        {
            var field = typeof(SharpDocument).GetField("_openMode", BindingFlags.Instance | BindingFlags.NonPublic);
            field?.SetValue(document, PdfDocumentOpenMode.Modify);
        }
    }
}

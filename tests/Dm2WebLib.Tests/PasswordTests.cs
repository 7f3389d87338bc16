/*
 * Tests the password conversions in AppConf and CVWebConf: plain Base64 encoding and the stored
 * encrypted form, which CVWebConf makes from Base64 input. They cover round trips, chunked values
 * joined by dots, and what each conversion returns for null, empty or malformed input.
 */
using System;
using Xunit;

namespace DalteTo.Tests
{
    public class PasswordTests
    {
        [Fact]
        public void Base64EncodingRoundTrips()
        {
            // "abc" is the three bytes that make exactly one Base64 group, "YWJj".
            Assert.Equal("YWJj", AppConf.EncodePass("abc"));
            Assert.Equal("abc", AppConf.DecodePass("YWJj"));
            Assert.Equal("YWJj", CVWebConf.encodePass("abc"));
            // Non-ASCII characters must come back unchanged, and both classes must read each
            // other's Base64.
            Assert.Equal("pässwörd", CVWebConf.decodePass(CVWebConf.EncodeBase64("pässwörd")));
            Assert.Equal("pässwörd", CVWebConf.DecodeBase64(AppConf.EncodePass("pässwörd")));
        }

        [Fact]
        public void Base64HandlesEmptyAndInvalidInput()
        {
            // Encoding null gives null, while decoding null or empty gives an empty string.
            Assert.Null(AppConf.EncodePass(null));
            Assert.Null(CVWebConf.encodePass(null));
            Assert.Equal(string.Empty, AppConf.DecodePass(null));
            Assert.Equal(string.Empty, CVWebConf.decodePass(""));
            // Malformed Base64 throws a plain Exception whose message starts with "Error in
            // base64Decode.".
            Exception error = Assert.Throws<Exception>(() => AppConf.DecodePass("not base64!"));
            Assert.StartsWith("Error in base64Decode.", error.Message);
            Assert.Throws<Exception>(() => CVWebConf.decodePass("not base64!"));
        }

        [Fact]
        public void StoredPasswordConvertsAndComesBack()
        {
            string base64 = CVWebConf.EncodeBase64("s3cret");
            string stored = CVWebConf.decodeBase64AndCVEncrypt(base64);
            Assert.False(string.IsNullOrEmpty(stored));
            // The stored form must not contain the clear text.
            Assert.DoesNotContain("s3cret", stored);
            Assert.Equal("s3cret", CVWebConf.GetDecryptedPassword(CVWebConf.getEncryptedString("s3cret")));
            Assert.Equal(base64, CVWebConf.decodeCVPwdAndEncodeBase64(stored));

            string chunks = CVWebConf.decodeBase64AndCVEncryptChunks(base64 + "." + CVWebConf.EncodeBase64("two"));
            // Each chunk comes back followed by a dot, so the result has one trailing dot more
            // than the input.
            Assert.Equal(base64 + "." + CVWebConf.EncodeBase64("two") + ".", CVWebConf.decodeCVPwdAndEncodeBase64Chunks(chunks));
        }

        [Fact]
        public void FailedConversionsGiveEmptyOrTheInput()
        {
            Assert.Null(CVWebConf.getEncryptedString(null));
            Assert.Equal(string.Empty, CVWebConf.GetDecryptedPassword("not hex"));
            Assert.Equal(string.Empty, CVWebConf.decodeCVPwdAndEncodeBase64("not hex"));
            // With true as the second argument, a failed conversion returns the input unchanged
            // instead of an empty string.
            Assert.Equal("not hex", CVWebConf.decodeCVPwdAndEncodeBase64("not hex", true));
            // This Base64 input fails the conversion, giving empty, or itself when the flag is
            // true.
            Assert.Equal(string.Empty, CVWebConf.decodeBase64AndCVEncrypt("IA=="));
            Assert.Equal("IA==", CVWebConf.decodeBase64AndCVEncrypt("IA==", true));
            // Malformed Base64 in the chunked form gives just the separator dot.
            Assert.Equal(".", CVWebConf.decodeBase64AndCVEncryptChunks("not base64!"));
        }
    }
}

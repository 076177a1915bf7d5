using CalreVo.Kernel;
using Xunit;

namespace ElriTor.Tests.Bibliotheque
{
    public class StringExtensionsTests
    {
        [Theory]
        [InlineData(null, "")]
        [InlineData("ligne 1\nligne 2", "ligne 1\r\nligne 2")]
        [InlineData("ligne 1\r\nligne 2\r", "ligne 1\r\nligne 2\r\n")]
        public void FinsDeLigneNormaliseesEnCrLf(string p_strSource, string p_strAttendu)
        {
            // The first case calls the extension on null, which C# allows for extension methods;
            // the expected result is an empty string. In the third case the existing CRLF is kept
            // and only the lone trailing CR becomes CRLF.
            Assert.Equal(p_strAttendu, p_strSource.Replace_lf_crlf());
        }

        [Theory]
        [InlineData("Réunion chez Hélène\r\n\tsalle {B} \\ étage 2")]
        [InlineData("Texte simple")]
        public void TexteMisEnRtfPuisReluEstIdentique(string p_strTexte)
        {
            // The first sample holds accents, braces, a backslash, a tab and CRLF, which all have
            // to be escaped in RTF and restored exactly.
            string strRtf = p_strTexte.ConvertText_ToRTF();
            Assert.StartsWith(@"{\rtf", strRtf);
            Assert.Equal(p_strTexte, strRtf.ConvertRTF_ToText());
        }

        [Theory]
        [InlineData(@"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0\fnil\fcharset0 Arial;}}{\*\generator Riched20;}\viewkind4\uc1\pard\f0\fs20 Appeler le client d\'e9but janvier\par\b Urgent\b0\par}", "Appeler le client début janvier\r\nUrgent")]
        [InlineData(@"{\rtf1\ansi{\colortbl;\red255\green0\blue0;}\cf1 Prix : 10 \u8364?\par}", "Prix : 10 €")]
        [InlineData("Pas du RTF {ni de \\par}", "Pas du RTF {ni de \\par}")]
        public void RtfConvertiEnTexte(string p_strRtf, string p_strAttendu)
        {
            Assert.Equal(p_strAttendu, p_strRtf.ConvertRTF_ToText());
        }
    }
}

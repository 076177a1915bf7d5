/*
 * Round-trips a claConfig through claXmlStream: Serialiser turns the object into XML text, and
 * Deserialiser writes the object it reads into the ref argument. The test covers string, numeric,
 * enum, boolean and DateTime members. Empty or malformed XML makes Deserialiser set the ref
 * argument to null.
 */
using System;
using CalreVo.Kernel;
using ElriTor;
using Xunit;

namespace ElriTor.Tests.Bibliotheque
{
    public class claXmlStreamTests
    {
        [Fact]
        public void ConfigurationSerialiseePuisDeserialiseeRevientIdentique()
        {
            claXmlStream oXml = new claXmlStream();
            claConfig oConfig = new claConfig
            {
                Config = "<x>agenda</x>",
                Numero_Source = 2,
                Ways = eWaysInterface.TwoWays,
                TypeInterface = eTypeInterface.Contacts,
                StartDateLimitation = true,
                StartDate = new DateTime(2024, 1, 1, 8, 30, 0),
            };

            // A new claConfig is passed in by ref; the result is read from this same variable
            // after the call.
            object oResultat = new claConfig();
            oXml.Deserialiser(oXml.Serialiser(oConfig), ref oResultat);

            claConfig oRelu = Assert.IsType<claConfig>(oResultat);
            Assert.Equal(oConfig.Config, oRelu.Config);
            Assert.Equal(2, oRelu.Numero_Source);
            Assert.Equal(eWaysInterface.TwoWays, oRelu.Ways);
            Assert.Equal(eTypeInterface.Contacts, oRelu.TypeInterface);
            Assert.True(oRelu.StartDateLimitation);
            Assert.Equal(oConfig.StartDate, oRelu.StartDate);
        }

        [Theory]
        [InlineData("")]
        [InlineData("<pas une configuration")]
        public void XmlIllisibleRendNull(string p_strXml)
        {
            object oResultat = new claConfig();
            // The ref variable starts as a valid object, so Assert.Null proves that the call
            // itself replaced it with null.
            new claXmlStream().Deserialiser(p_strXml, ref oResultat);
            Assert.Null(oResultat);
        }
    }
}

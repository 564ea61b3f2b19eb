/*
 * Checks that each product adaptation (Papi, Omsi, Wezen) reports a product only while the
 * selected connection is one of the phones it accepts, and that the Papi mode manager reads and
 * sets that phone's mode. Three phones are written to the devices file, and one SelectedConnection
 * is shared by every adaptation. The test then selects each phone in turn, and finally none. The
 * Papi mode manager is only asked to set a mode after the RM-8001 phone is selected again.
 */
using System.Collections.Generic;
using System.Linq;
using Nokia.TeltaLor.Connectivity;
using Nokia.TeltaLor.ProductAdaptation;
using Nokia.TeltaLor.ProductModeManagement;
using Xunit;

namespace Nokia.TeltaLor.Tests.Framework
{
    [Collection("Phones")]
    public class ProductAdaptationTests
    {
        /// <summary>
        /// Builds a Papi whose connection accepts only RM-8001 phones and then initializes it from
        /// the given path, so a bad path yields a Papi that never has a product.
        /// </summary>
        private static Papi Papi(ISelectedConnection selected, string papiPath)
        {
            var connection = new PapiConnection(selected);
            connection.Initialize(phone => phone.ProductType == "RM-8001");
            var papi = new Papi(connection, null);
            papi.Initialize(papiPath);
            return papi;
        }

        [Fact]
        public void EachReadsThePhoneOnlyWhileItsConnectionHoldsOneOfItsOwnAndPapisModeIsReadAndSet()
        {
            // Each entry is "id connectivity productType mode", and the IMEI is "35600000000001"
            // followed by the id, so phone 1 gets "356000000000011".
            PhonesFile.Write("1 Fuse RM-8001 Local", "2 Fuse RM-9001 Normal", "3 OMSI RM-7001 Normal");
            var fuse = new FuseConnectivity();
            fuse.LoadFuse();
            var omsiConnectivity = new OmsiConnectivity();
            omsiConnectivity.Initialize();
            var manager = new ConnectionManager();
            manager.Initialize(new List<IConnectivity> { fuse, omsiConnectivity });
            var selected = new SelectedConnection(manager);
            // The asserts below rely on Connections listing the phones in the file's order:
            // RM-8001, RM-9001, RM-7001.
            List<IConnection> phones = manager.Connections.ToList();
            Papi papi = Papi(selected, "."), papiMissing = Papi(selected, "missing");
            var omsi = new Omsi(new OmsiConnection(selected), null);
            omsi.Initialize();
            // This Wezen accepts only RM-9001, so the Fuse RM-8001 phone is left to Papi.
            var wezen = new ProductAdaptation.Wezen(new WezenConnection(selected, phone => phone.ProductType == "RM-9001"), null);
            wezen.Initialize();
            var modeManager = new PapiProductModeManager(papi);
            int modeChanges = 0;
            // The count of 4 matches the modes asserted below: Local on phone 0, none on phone 1,
            // Local again when phone 0 is reselected, then Test.
            modeManager.ModeChanged += (sender, args) => modeChanges++;

            // The trailing null deselects every phone, so the last pass checks that every
            // adaptation drops its product.
            foreach (IConnection phone in phones.Concat(new IConnection[] { null }))
            {
                selected.Select(phone);
                Assert.Equal(phone == phones[0] ? "356000000000011" : null, papi.Product?.Imei);
                Assert.Equal(phone == phones[0] ? PapiProductMode.Local : (PapiProductMode?)null, modeManager.Mode);
                Assert.Equal(phone == phones[1] ? "RM-9001" : null, wezen.Product?.ProductType);
                Assert.Equal(phone == phones[2] ? "RM-7001" : null, omsi.Product?.ProductType);
                Assert.Null(papiMissing.Product);
            }

            selected.Select(phones[0]);
            modeManager.SetMode(PapiProductMode.Test);
            Assert.Equal(PapiProductMode.Test, modeManager.Mode);
            Assert.Equal(4, modeChanges);
        }
    }
}

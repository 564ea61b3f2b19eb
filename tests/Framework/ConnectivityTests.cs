/*
 * Checks that the Fuse and OMSI connectivities each list their phones from the phones file, and
 * that ConnectionManager raises ConnectionsChanged when the file changes. It also checks that
 * SelectedConnection keeps its phone while that phone stays in the file and clears it once the
 * phone is gone. Each PhonesFile line gives an id, a connectivity and a product type, followed by
 * Normal.
 */
using System.Collections.Generic;
using System.Linq;
using Nokia.TeltaLor.Connectivity;
using Xunit;

namespace Nokia.TeltaLor.Tests.Framework
{
    [Collection("Phones")]
    public class ConnectivityTests
    {
        [Fact]
        public void ConnectivitiesListTheirPhonesTheManagerTellsOfChangesAndASelectionClearsOnUnplug()
        {
            PhonesFile.Write("1 Fuse RM-8001 Normal", "2 OMSI RM-7001 Normal");
            var fuse = new FuseConnectivity();
            fuse.LoadFuse();
            var omsi = new OmsiConnectivity();
            omsi.Initialize();
            var manager = new ConnectionManager();
            manager.Initialize(new List<IConnectivity> { omsi, fuse });
            var selected = new SelectedConnection(manager);
            int changes = 0, selections = 0;
            manager.ConnectionsChanged += (sender, args) => changes++;
            selected.ConnectionChanged += (sender, args) => selections++;

            IConnection phone = Assert.IsType<FuseConnectionInternal>(fuse.Connections.Single());
            Assert.Equal("RM-8001 (USB)", phone.Name);
            Assert.IsType<OmsiConnectionInternal>(omsi.Connections.Single());
            selected.Select(phone);

            // Adding a third phone counts as one change, and the asserts right after the write
            // expect the update to have happened already.
            PhonesFile.Write("1 Fuse RM-8001 Normal", "2 OMSI RM-7001 Normal", "3 Fuse RM-8002 Normal");
            Assert.Equal(1, changes);
            Assert.Equal(new[] { "RM-7001", "RM-8001", "RM-8002" }, manager.Connections.Select(connection => connection.ProductType));
            Assert.Same(phone, selected.Connection);

            PhonesFile.Write("2 OMSI RM-7001 Normal");
            Assert.Null(selected.Connection);
            // Two selection changes: the explicit Select above, and the clearing when phone 1 left
            // the file.
            Assert.Equal(2, selections);
        }
    }
}

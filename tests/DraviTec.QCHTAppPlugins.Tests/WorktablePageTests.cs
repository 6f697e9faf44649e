using System;
using System.Linq;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using Xunit;

namespace DraviTec.QCHTAppPlugins.Tests
{
    /// <summary>
    /// The socket names the worktable page's planning pass reads back as socket names.
    /// </summary>
    public class WorktablePageTests
    {
        [Fact]
        public void TheSocketsOfAWorktableSetupAndOfTheDeckAreSocketNames()
        {
            // The controller finds an experiment's tip racks by the names of its worktable setup's
            // sockets, and the page puts a socket on the deck for each deck socket not planned.
            var names = new WorktableSetup().GetAllSockets().Select(socket => socket.SocketName)
                .Concat(Enum.GetNames(typeof(QCHTSocketName)));

            Assert.All(names, name => Assert.True(Enum.IsDefined(typeof(SocketName), name), name));
        }
    }
}

using System.Linq;
using NationalInstruments.VeriStand;
using NationalInstruments.VeriStand.SystemDefinitionAPI;
using Xunit;

namespace SystemDefinitionAPI.Tests
{
    public class UserChannelTests
    {
        [Fact]
        public void AddsUserChannelsAndFolders()
        {
            // Nested folders are built under the first target of a fresh definition, so the node
            // paths asserted below start at Targets/RT1.
            UserChannels channels = SystemDefinitionTests.NewDefinition().Root.GetTargets().GetTargetList()[0].GetUserChannels();
            Error e;

            UserChannel setpoint = channels.AddNewUserChannel("Setpoint", "", "V", 2.5, out e);
            Assert.False(e.IsError);
            // The fourth constructor argument surfaces later as InitialValue, and the second as
            // Description.
            Assert.True(channels.AddUserChannel(new UserChannel("Limit", "upper", "V", 10), out e));
            UserChannelsFolder folder = channels.AddNewUserChannelsFolder("Folder", "", out e);
            Assert.True(channels.AddUserChannelsFolder(new UserChannelsFolder("Second", ""), out e));
            UserChannelsFolder inner = folder.AddNewUserChannelsFolder("Inner", "", out e);
            folder.AddNewUserChannel("Gain", "", "", 1, out e);
            Assert.True(inner.AddUserChannel(new UserChannel("Offset", "", "", 0), out e));

            Assert.Equal("Targets/RT1/User Channels/Setpoint", setpoint.NodePath);
            // DefaultValue is indexed, and the scalar given at creation lands in element 0.
            Assert.Equal(2.5, channels.GetUserChannelList()[0].DefaultValue[0]);
            Assert.Equal(new[] { "Setpoint", "Limit" }, channels.GetUserChannelList().Select(c => c.Name));
            // The recursive listing walks depth-first in insertion order. Inner was added before
            // Gain, so Offset comes before Gain, and both come after the top-level channels.
            Assert.Equal(new[] { "Setpoint", "Limit", "Offset", "Gain" }, channels.GetUserChannelList(true).Select(c => c.Name));
            Assert.Equal(new[] { "Folder", "Second" }, channels.GetUserChannelFolderList().Select(f => f.Name));
            Assert.Equal(new[] { "Folder", "Inner", "Second" }, channels.GetUserChannelFolderList(true).Select(f => f.Name));
            Assert.Equal(new[] { "Offset", "Gain" }, folder.GetUserChannelList(true).Select(c => c.Name));
            Assert.Equal("Inner", folder.GetUserChannelFolderList().Single().Name);
            Assert.Equal("upper", channels.GetUserChannelList()[1].Description);
            Assert.Equal(10, channels.GetUserChannelList()[1].InitialValue);
        }

        [Fact]
        public void NullOrDuplicateUserChannelGivesAnError()
        {
            UserChannels channels = SystemDefinitionTests.NewDefinition().Root.GetTargets().GetTargetList()[0].GetUserChannels();
            Error e;

            // The same numeric code is reported when a null LIN port is added.
            Assert.False(channels.AddUserChannel(null, out e));
            Assert.Equal(-307676, e.Code);
            channels.AddNewUserChannel("Setpoint", "", "V", 2.5, out e);
            channels.AddNewUserChannel("Setpoint", "", "V", 1, out e);
            Assert.True(e.IsError);
            Assert.False(channels.AddUserChannel(new UserChannel("Setpoint", "", "", 0), out e));
            Assert.True(e.IsError);
            UserChannelsFolder folder = channels.AddNewUserChannelsFolder("Folder", "", out e);
            folder.AddNewUserChannel("Gain", "", "", 1, out e);
            // Names must be unique inside a folder as well as at the top level.
            folder.AddNewUserChannel("Gain", "", "", 1, out e);
            Assert.True(e.IsError);
            // The rejected duplicate with value 1 must not overwrite the first channel's 2.5.
            Assert.Equal(2.5, channels.GetUserChannelList().Single().DefaultValue[0]);
        }
    }
}

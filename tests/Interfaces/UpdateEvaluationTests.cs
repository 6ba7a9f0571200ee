using System.Xml.Linq;
using Quasario.Designer.Interfaces;
using Xunit;

namespace Quasario.Tests.Interfaces
{
    public class UpdateEvaluationTests
    {
        [Fact]
        public void PromptAndRestartAreReadOnlyWhenTheUpdateIsAllowed()
        {
            var allowed = new UpdateEvaluation(XElement.Parse(
                "<eval><driver_name>tv.c4i</driver_name><can_update_driver>True</can_update_driver>" +
                "<prompt_overwrite>true</prompt_overwrite><prompt_overwrite_message>Overwrite?</prompt_overwrite_message>" +
                "<requires_restart>false</requires_restart><requires_restart_message>Restart</requires_restart_message></eval>"));
            Assert.Equal("tv.c4i", allowed.FileName);
            Assert.True(allowed.PromptOverwrite);
            Assert.Equal("Overwrite?", allowed.PromptOverwriteMessage);
            Assert.Null(allowed.RequiresRestartMessage);

            var blocked = new UpdateEvaluation(XElement.Parse(
                "<eval><can_update_driver>False</can_update_driver><prompt_overwrite>True</prompt_overwrite></eval>"));
            Assert.False(blocked.PromptOverwrite);
        }
    }
}

/*
 * Converts the default-template setting to and from its server string, the template's name. An
 * empty or null reply gives a parameter whose TemplateName is null; writing a parameter without a
 * name sends null, which the repository turns into "@" to clear the setting.
 */
namespace EvneZo.Printing
{
    #region Using Directives

    using EvneZo.Serialization;

    #endregion

    internal class DefaultTemplateEntryParameterSerializer : ISerializer<DefaultTemplateEntryParameter>
    {
        #region Implementation of ISerializer<DefaultTemplateEntryParameter>

        public DefaultTemplateEntryParameter Deserialize(string str)
        {
            return new DefaultTemplateEntryParameter {TemplateName = string.IsNullOrEmpty(str) ? null : str};
        }

        public string Serialize(DefaultTemplateEntryParameter t)
        {
            return string.IsNullOrEmpty(t.TemplateName) ? null : t.TemplateName;
        }

        #endregion
    }
}

using System.Resources;

namespace PelraTo.Application.WindowsForm.Resources
{
    public static class ResourceHelper
    {
        private static readonly ResourceManager Manager =
            new ResourceManager("PelraTo.Application.WindowsForm.Resources.Resource", typeof(ResourceHelper).Assembly);

        /// <summary>The text of the Res* string of that name in Resource.resx.</summary>
        public static string GetResourceValueByName(string name)
        {
            return Manager.GetString(name);
        }
    }
}

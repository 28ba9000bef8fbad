using System.Reflection;

namespace Common.Attributes
{
    /// <summary>
    /// Company and product name of the program, from its assembly attributes.
    /// </summary>
    public static class ApplicationAttributes
    {
        public static string CompanyName => Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyCompanyAttribute>()?.Company;

        public static string ProductName => Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyProductAttribute>()?.Product;
    }
}

namespace PackageTrackerDBUtil
{
    public class DesignerUtil
    {
        public static bool IsDesignTime()
        {
            System.Reflection.Assembly nativeAssembly = typeof(int).Assembly;

            // Check if the core assembly carries the public key token
            // used for desktop apps
            if (nativeAssembly != null)
            {
                if (nativeAssembly.FullName.ToUpper().EndsWith(
                        "B77A5C561934E089"))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsRunTime()
        {
            System.Reflection.Assembly nativeAssembly = typeof(int).Assembly;

            if (nativeAssembly != null)
            {
                if (nativeAssembly.FullName.ToUpper().EndsWith(
                        "969DB8053D3322AC"))
                {
                    return true;
                }
            }
            return false;
        }
    }
}

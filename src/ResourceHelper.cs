/*
 * Static helpers that load resources embedded in this assembly, either as raw streams or decoded
 * into bitmaps.
 */
using System;
using System.IO;
using System.Drawing;
using System.Reflection;

namespace HAL9000
{
        public sealed class ResourceHelper
        {
            private ResourceHelper() {}

            public static Bitmap GetBitmap( String name )
            {
                Type type = Type.GetType( "HAL9000.FormMain" );
                Assembly assembly = type.Assembly;
                // The Type overload prefixes the name with FormMain's namespace, so callers pass a
                // short name such as "hal9000.png".
                Stream stream = assembly.GetManifestResourceStream( type, name );
                return new Bitmap( stream );
            }

            public static Bitmap GetBitmap2( String name )
            {
                // Needs the full manifest name, such as "HAL9000.hal9000.png", which is what
                // FormMain passes.
                Stream stream = GetStream( name );
                return new Bitmap( stream );
            }

            public static Stream GetStream( String name )
            {
                Assembly assem = Assembly.GetExecutingAssembly();
                return assem.GetManifestResourceStream(name);
            }
        }
}

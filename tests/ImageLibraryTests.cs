using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ImageLibrary;
using Xunit;

namespace Tests
{
    public class ImageLibraryTests
    {
        [Fact]
        public void EveryImageGetterLoadsItsResource()
        {
            var getters = typeof(Images).GetMethods(BindingFlags.Public | BindingFlags.Static)
                .Where(m => m.GetParameters().Length == 0 && (m.ReturnType == typeof(Bitmap) || m.ReturnType == typeof(Icon) || m.ReturnType == typeof(ImageList)))
                .ToList();
            Assert.NotEmpty(getters);
            foreach (MethodInfo m in getters)
                Assert.NotNull(m.Invoke(null, null));
            Assert.Equal(new Size(28, 22), Images.getGain().Size);
            Assert.Equal(new Size(700, 300), Images.getBitmap("Misc.splash.png").Size);
        }
    }
}

using System.Drawing;

namespace QUARIRIX.Properties
{
    //Ресурсы программы
    internal static class Resources
    {
        //Изображение окна ожидания (пустая заготовка 32x32)
        internal static Bitmap wait0
        {
            get { return new Bitmap(32, 32); }
        }
    }
}

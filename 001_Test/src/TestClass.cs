/*
 * Holds two integers and two strings set by the constructor, with the strings going through
 * private properties; its private methods add the integers and join the strings.
 */
namespace Test
{
    public class TestClass
    {
        private int privatefield1;
        private int privatefield2;
        private string privateFieldA;
        private string privateFieldB;

        public TestClass()
        {
            privatefield1 = 1;
            privatefield2 = 99;
            PrivateFieldA = "Lo";
            PrivateFieldB = "ve";
        }

        private string PrivateFieldA { get => privateFieldA; set => privateFieldA = value; }
        private string PrivateFieldB { get => privateFieldB; set => privateFieldB = value; }

        /// <summary>
        /// With the constructor's values this returns 1 + 99 = 100.
        /// </summary>
        private int Add()
        {
            return privatefield1 + privatefield2;
        }

        /// <summary>
        /// Joins A before B, so the constructor's values give "Love"; a null part counts as empty
        /// in C# string concatenation.
        /// </summary>
        private string Join()
        {
            return PrivateFieldA + PrivateFieldB;
        }
    }
}

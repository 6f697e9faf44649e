/*
 * Checks QGVolume's operators and its conversions from int and double and to int, using capacity
 * 300 and dead volume 20.
 */
using DraviTec.Common.ObjectModel.DataTypes;
using Xunit;

namespace DraviTec.Common.ObjectModel.Tests
{
    public class QGVolumeTests
    {
        [Fact]
        public void VolumesAddSubtractScaleAndCompare()
        {
            QGVolume capacity = 300;
            var deadVolume = (QGVolume)20d;

            Assert.Equal(280d, (capacity - deadVolume).Value);
            Assert.Equal(320d, (capacity + deadVolume).Value);
            Assert.Equal(150d, (capacity / 2).Value);
            Assert.Equal(600d, (2 * capacity).Value);
            // Dividing a volume by a volume gives 300 / 20 = 15, compared directly with 15d.
            // Scaling by a number keeps a volume, read through Value.
            Assert.Equal(15d, capacity / deadVolume);
            Assert.True(deadVolume < capacity);
            Assert.True(capacity == (QGVolume)300d);
            Assert.Equal(300, (int)capacity);
        }
    }
}

namespace Howin.Dev
{
    /// <summary>
    /// 随机数生成器: 同一种子给出同样的随机数.
    /// </summary>
    public class RandomGenerator
    {
        private System.Random random;

        /// <summary>
        /// 用种子初始化.
        /// </summary>
        /// <param name="seed">随机种子.</param>
        public void Init(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>
        /// [0, 1)之间的随机数.
        /// </summary>
        public float value
        {
            get { return random.Next(16777216) / 16777216f; }
        }
    }
}

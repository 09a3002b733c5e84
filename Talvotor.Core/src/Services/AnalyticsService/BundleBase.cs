/*
 * Abstract chainable key-value bundle: each Put stores a typed value under a key and returns a
 * TBundle so calls can be chained.
 */
namespace Talvotor.Core.Services.AnalyticsService
{
    public abstract class BundleBase<TBundle>
    {
        public abstract TBundle PutString(string key, string value);

        public abstract TBundle PutLong(string key, long value);

        public abstract TBundle PutDouble(string key, double value);

        public abstract TBundle PutInt(string key, int value);

        public abstract TBundle PutArray(string key, TBundle[] value);
    }
}

/*
 * Produces five forecasts for the days after startDate (offsets 1 to 5, so startDate itself is
 * excluded). Each has a random Celsius value from -20 to 54 and a random summary label, and the
 * task is already completed when returned.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace SideBandApp.Data
{
    public class WeatherForecastService
    {
        private static readonly string[] Summaries = new[]
        {
            "Freezing", "Bracing", "Chilly", "Cool", "Mild", "Warm", "Balmy", "Hot", "Sweltering", "Scorching"
        };

        public Task<WeatherForecast[]> GetForecastAsync(DateTime startDate)
        {
            return Task.FromResult(Enumerable.Range(1, 5).Select(index => new WeatherForecast
            {
                Date = startDate.AddDays(index),
                TemperatureC = Random.Shared.Next(-20, 55),
                Summary = Summaries[Random.Shared.Next(Summaries.Length)]
            }).ToArray());
        }
    }
}

/*
 * Delivery helpers for the basket screens: pickup points for a city, mapping of city names to
 * region ids and transliterated names, and a delivery price request. The two network calls each
 * keep their own CancellationTokenSource. Each call cancels the previous request of its kind and
 * runs the API call through the shared ITasksQueueService. Cancellation reaches the caller; other
 * failures go to the base class handlers and end as an empty list or -1.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Talvotor.API.Exceptions;
using Talvotor.API.Models.Basket;
using Talvotor.API.Services.Basket;
using Talvotor.Core.Extensions;
using Talvotor.Core.Services.TasksQueue;
using Talvotor.Core.ViewModels.Base.Services;
using Talvotor.Core.ViewModels.Basket.Delivery;
using MvvmCross;

namespace Talvotor.Core.Services.Basket
{
    public class DeliveryVMService : BaseVMService, IDeliveryVMService
    {
        /// <summary>
        /// One source per request kind, so a new pickup point search never cancels a pending price
        /// request, and a new price request never cancels a search.
        /// </summary>
        CancellationTokenSource? _shopsCTS;
        CancellationTokenSource? _deliveryPriceCTS;
        public IDeliveryService ApiService => Mvx.IoCProvider!.Resolve<IDeliveryService>();

        /// <summary>
        /// regionName is converted to a region id for the API and is also copied into each item's
        /// City.
        /// </summary>
        public async Task<IEnumerable<PickupPointItem>> GetPickpoints(string regionName)
        {
            try
            {
                // Cancelling here makes an earlier GetPickpoints call that is still awaiting end
                // with OperationCanceledException, which it rethrows to its own caller.
                if (_shopsCTS is not null)
                {
                    _shopsCTS.Cancel();
                    _shopsCTS = null;
                }

                _shopsCTS = new CancellationTokenSource();
                var regionId = GetRegionId(regionName);
                // The same source is handed to the API call, and its token to the queue, so both
                // see a later Cancel.
                var response = await Mvx.IoCProvider!.Resolve<ITasksQueueService>().Append(() => ApiService.GetPickpoints(regionId, _shopsCTS), _shopsCTS.Token);
                if (!response.IsNullOrEmpty())
                {
                    // Select is deferred: the mapping below runs only when the caller enumerates
                    // the result, after this try block has exited, so exceptions thrown inside it
                    // are not caught here.
                    return response!.Select(dto =>
                    {
                        dto.address.ToSimpleAddress();
                        var pickUpPointItem = new PickupPointItem
                        {
                            Title = dto.name,
                            StreetAndBuilding = dto.address,
                            Schedule = dto.schedule,
                            IsTastamat = dto.is_tastamat == 1,
                            City = regionName,
                            DeliveryService = dto.DeliveryService?.FirstOrDefault()
                        };

                        if (dto.position is not null)
                        {
                            // position is read as "latitude,longitude" in invariant culture, so
                            // "43.2,76.9" gives 43.2 and 76.9. Any other part count, or a part
                            // that fails to parse, leaves that coordinate at its default.
                            var coordArray = dto.position.Split(',');
                            if (coordArray.Count() == 2)
                            {
                                if (double.TryParse(coordArray[0], NumberStyles.Any, CultureInfo.InvariantCulture, out var latitude))
                                {
                                    pickUpPointItem.Latitude = latitude;
                                }

                                if (double.TryParse(coordArray[1], NumberStyles.Any, CultureInfo.InvariantCulture, out var longitude))
                                {
                                    pickUpPointItem.Longitude = longitude;
                                }
                            }
                        }

                        return pickUpPointItem;
                    });
                }
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (ConnectionException ex)
            {
                OnConnectionException(ex);
            }
            catch (Exception ex)
            {
                OnException(ex);
            }

            // Reached when the response is empty, or after a handled exception other than
            // cancellation.
            return new List<PickupPointItem>();
        }


        /// <summary>
        /// Matches the exact city name, case-sensitive; two names map to 549. Anything unmatched,
        /// including null, falls back to 569.
        /// </summary>
        public int GetRegionId(string region)
        {
            return region switch
            {
                "Алматы" => 541,
                "Абай" => 629,
                "Аксай" => 630,
                "Аксу" => 631,
                "Актау" => 543,
                "Актобе" => 542,
                "Алтай" => 548,
                "Аральск" => 632,
                "Арыс" => 633,
                "Атбасар" => 634,
                "Атырау" => 550,
                "Аягоз" => 635,
                "Москва" => 568,
                "Байконыр" => 636,
                "Балхаш" => 555,
                "Лисаковск" => 645,
                "Есик" => 637,
                "Жанаозен" => 638,
                "Жаркент" => 639,
                "Астана" => 549,
                "Нур-Султан" => 549,
                "Жезказган" => 557,
                "Житикара" => 640,
                "Капшагай" => 628,
                "Караганда" => 551,
                "Каратау" => 641,
                "Каскелен" => 642,
                "Кентау" => 643,
                "Кокшетау" => 562,
                "Костанай" => 558,
                "Кульсары" => 644,
                "Кызылорда" => 559,
                "Павлодар" => 560,
                "Петропавловск" => 561,
                "Риддер" => 646,
                "Сарань" => 647,
                "Сарыагаш" => 648,
                "Сатпаев" => 649,
                "Семей" => 544,
                "Степногорск" => 650,
                "Талгар" => 627,
                "Талдыкорган" => 563,
                "Тараз" => 564,
                "Текели" => 651,
                "Темиртау" => 565,
                "Уральск" => 545,
                "Усть-Каменогорск" => 566,
                "Шардара" => 652,
                "Шахтинск" => 653,
                "Шу" => 654,
                "Шымкент" => 546,
                "Щучинск" => 655,
                "Экибастуз" => 567,
                "Бишкек (Кыргызстан)" => 556,
                _ => 569,// "Другой" - "Drygoy"
            };
        }

        public string GetTranslit(string cityName)
        {
            if (cityName.IsNullOrEmpty())
            {
                return string.Empty;
            }

            // ToLower uses the current culture, so "Астана" and "АСТАНА" give the same result. Any
            // unknown name ends as "drygoy", like the explicit entry. The keys differ from
            // GetRegionId's, such as "караганды" here and "Караганда" there.
            return cityName.ToLower() switch
            {
                "астана" => "astana",
                "абай" => "abay",
                "аксай" => "aksay",
                "аксу" => "aksu",
                "актау" => "aktau",
                "актобе" => "aktobe",
                "алтай" => "zyrjanovsk",
                "арал" => "aralsk",
                "арыс" => "arys",
                "атбасар" => "atbasar",
                "атырау" => "atyrau",
                "аягоз" => "ayagoz",
                "байконыр" => "baykonyr",
                "балхаш" => "balhash",
                "лисаковск" => "lisakovsk",
                "есик" => "esik",
                "жанаозен" => "zhanaozen",
                "жаркент" => "zharkent",
                "жезказган" => "zhezkazgan",
                "житикара" => "zhatikara",
                "конаев" => "kapchagai", //- Капчагай
                "караганды" => "karaganda",
                "каратау" => "karatau",
                "каскелен" => "kaskelen",
                "кентау" => "kentau",
                "кокшетау" => "kokshetau",
                "костанай" => "kostanaj",
                "кулсары" => "kulsary",
                "кызылорда" => "kyzylorda",
                "павлодар" => "pavlodar",
                "петропавловск" => "petropavlovsk",
                "риддер" => "ridder",
                "сарань" => "saran",
                "сарыагаш" => "saryagash",
                "сатпаев" => "satpaev",
                "семей" => "semej",
                "степногорск" => "stepnogorsk",
                "талгар" => "talgar",
                "талдыкорган" => "taldykorgan",
                "тараз" => "taraz",
                "текели" => "tekeli",
                "темиртау" => "temirtau",
                "уральск" => "ural_sk",
                "усть-каменогорск" => "ust__kamenogorsk",
                "шардара" => "shardara",
                "шахтинск" => "shahtinsk",
                "шу" => "shu",
                "шымкент" => "shymkent",
                "щучинск" => "shuchisk",
                "экибастуз" => "jekibastuz",
                "другой" => "drygoy", // которые по русски не получаются забиваем в другой регион
                _ => "drygoy",
            };
        }

        /// <summary>
        /// Returns the API price only when a response exists, its result is true and it has a
        /// price. Every other outcome except cancellation returns -1, so callers must treat -1 as
        /// no price, not as an amount.
        /// </summary>
        public async Task<int> GetDeliveryPrice(string street, string house, int regionId)
        {
            try
            {
                if (_deliveryPriceCTS is not null)
                {
                    _deliveryPriceCTS.Cancel();
                    _deliveryPriceCTS = null;
                }

                _deliveryPriceCTS = new CancellationTokenSource();
                var result = await Mvx.IoCProvider!.Resolve<ITasksQueueService>().Append(() => ApiService.GetDeliveryPrice(street, house, regionId, _deliveryPriceCTS), _deliveryPriceCTS.Token);
                if (result is not null && result.result && result.price.HasValue)
                {
                    return result.price.Value;
                }
            }
            catch (OperationCanceledException)
            {
                // Cancelled requests rethrow, so a superseded call ends with an exception instead
                // of returning -1.
                throw;
            }
            catch (ConnectionException ex)
            {
                OnConnectionException(ex);
            }
            catch (Exception ex)
            {
                OnException(ex);
            }

            return -1;
        }
    }
}

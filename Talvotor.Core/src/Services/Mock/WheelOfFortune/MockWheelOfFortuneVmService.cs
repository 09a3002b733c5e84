/*
 * Stands in for the wheel-of-fortune service with canned, partly random data. Each method builds
 * its result in memory, waits a fixed delay to imitate a network round trip, and returns it. No
 * state is kept between calls, so every call yields a fresh wheel, award list or history, and the
 * random parts can differ from call to call. Only GetWheelModel passes the cancellation token to
 * its delay; the other methods always wait out their full delay.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Talvotor.API.Models.WheelOfFortune.Award;
using Talvotor.API.Models.WheelOfFortune.Data;
using Talvotor.API.Models.WheelOfFortune.History;
using Talvotor.Core.Services.WheelOfFortune;

namespace Talvotor.Core.Services.Mock.WheelOfFortune
{
    /// <summary>
    /// Implements IWheelOfFortuneVmService so it can be registered in place of the service that
    /// talks to the server.
    /// </summary>
    public class MockWheelOfFortuneVmService : IWheelOfFortuneVmService
    {
        /// <summary>
        /// Returns a wheel of six sectors that is always allowed to spin, with the next allowed
        /// request time set a few seconds ahead.
        /// </summary>
        public async Task<WheelModel> GetWheelModel(CancellationToken token = new CancellationToken())
        {
            // Random().Next(10) yields 0 through 9, so NextAllowedRequestTime lands between now
            // and nine seconds from now, in local time.
            var response = new WheelModel()
            {
                WheelSectors = new List<WheelSector>(),
                IsAllowed = true,
                NextAllowedRequestTime = DateTime.Now.AddSeconds(new Random().Next(10))
            };

            // Adds five sectors with ids 0 to 4. Each award type is a cast of Next(5), so only the
            // enum values 0 through 4 can appear.
            for (int i = 0; i < 5; i++)
            {
                response.WheelSectors.Add(new WheelSector()
                {
                    Id = i,
                    AwardType = (WheelOfFortuneAward)new Random().Next(5),
                });
            }

            // This insert runs after the loop, which gives six sectors ordered by id as 0, 1, 2,
            // 16, 3, 4. A Points sector therefore always sits fourth.
            response.WheelSectors.Insert(3, new WheelSector()
            {
                Id = 16,
                AwardType = WheelOfFortuneAward.Points
            });

            // The delay observes the token, so cancelling ends the call with TaskCanceledException
            // instead of returning the wheel.
            await Task.Delay(1000, token);
            return response;
        }

        /// <summary>
        /// Returns a single discount-code award holding one coupon; the token is accepted but never
        /// used.
        /// </summary>
        public async Task<WheelAwardsList> GetWheelAward(CancellationToken token = new CancellationToken())
        {
            var result = new WheelAwardsList()
            {
                Awards = new List<WheelAwardModel>()
                {
                    new WheelAwardModel()
                    {
                        Id=2,
                        AwardType = WheelOfFortuneAward.DiscountCode,
                        Description = "Описание",
                        FullDescription = "Полное описание",
                        ExtraDescription = "Супер полное описание",
                        Coupons = new List<WheelOfFortuneCoupon>()
                        {
                            new WheelOfFortuneCoupon()
                            {
                                Key = "123123123",
                            }
                        }
                    },
                }
            };
            // No token is passed here, so cancellation cannot shorten this one-second wait.
            await Task.Delay(1000);
            return result;
        }

        /// <summary>
        /// Returns nine history entries, all dated now. Each IsWin is an independent coin flip,
        /// because Next(2) yields only 0 or 1.
        /// </summary>
        public async Task<WheelHistoryItemsList> GetWheelHistory(CancellationToken token = new CancellationToken())
        {
            var result = new WheelHistoryItemsList()
            {
                HistoryItems = new List<WheelHistoryItem>()
                {
                    new WheelHistoryItem()
                    {
                        // Only the Points, Bonus and BonusPermanent entries carry a ResultValue;
                        // the gift-code and discount-code entries leave it unset.
                        AwardType = WheelOfFortuneAward.GiftCode,
                        Date = DateTime.Now,
                        Description = "Description1",
                        FullDescription = "Description2",
                        IsWin = new Random().Next(2) == 0
                    },

                    new WheelHistoryItem()
                    {
                        AwardType = WheelOfFortuneAward.Points,
                        Date = DateTime.Now,
                        Description = "Description1",
                        FullDescription = "Description2",
                        ResultValue = "100000",
                        IsWin = new Random().Next(2) == 0
                    },

                    new WheelHistoryItem()
                    {
                        AwardType = WheelOfFortuneAward.Bonus,
                        Date = DateTime.Now,
                        Description = "Description1",
                        FullDescription = "Description2",
                        ResultValue = "500",
                        IsWin = new Random().Next(2) == 0
                    },
                    new WheelHistoryItem()
                    {
                        AwardType = WheelOfFortuneAward.BonusPermanent,
                        Date = DateTime.Now,
                        Description = "Description1",
                        FullDescription = "Description2",
                        ResultValue = "1000",
                        IsWin = new Random().Next(2) == 0
                    },
                    new WheelHistoryItem()
                    {
                        AwardType = WheelOfFortuneAward.DiscountCode,
                        Date = DateTime.Now,
                        Description = "Description1",
                        FullDescription = "Description2",
                        IsWin = new Random().Next(2) == 0
                    },

                    new WheelHistoryItem()
                    {
                        AwardType = WheelOfFortuneAward.GiftCode,
                        Date = DateTime.Now,
                        Description = "Description1",
                        FullDescription = "Description2",
                        IsWin = new Random().Next(2) == 0    
                    },

                    new WheelHistoryItem()
                    {
                        AwardType = WheelOfFortuneAward.GiftCode,
                        Date = DateTime.Now,
                        Description = "Description1",
                        FullDescription = "Description2",
                        IsWin = new Random().Next(2) == 0    
                    },

                    new WheelHistoryItem()
                    {
                        AwardType = WheelOfFortuneAward.GiftCode,
                        Date = DateTime.Now,
                        Description = "Description1",
                        FullDescription = "Description2",
                        IsWin = new Random().Next(2) == 0   
                    },

                    new WheelHistoryItem()
                    {
                        AwardType = WheelOfFortuneAward.GiftCode,
                        Date = DateTime.Now,
                        Description = "Description1",
                        FullDescription = "Description2",
                        IsWin = new Random().Next(2) == 0   
                    }
                }
            };
            
            // Waits one second without the token, the same as GetWheelAward.
            await Task.Delay(1000);
            return result;
        }

        /// <summary>
        /// Always reports success after two seconds and ignores the token.
        /// </summary>
        public async Task<bool> ClaimWheelRepostAward(CancellationToken token = default)
        {
            await Task.Delay(2000);
            return true;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using global::ComBusinessLayer.BaseBusiness;
using global::Models;
using global::Models.DBModels;
using Xunit;

namespace Enterprise.Tests.AIEngines
{
    /// <summary>
    /// BYAIBusiness with AIPosType 1 (YOYOAISerivce: P/Invoke into evdaren_sdk_x86.dll) against the C stand-in
    /// libevdaren_sdk_x86.so (stubs/ai_engines/evdaren_sdk.c). The SDK state lives in the process, so each test
    /// starts with a fresh engine object, UnInit and ResetDemo.
    /// </summary>
    public class YOYOTests : AIEngineTestBase
    {
        private const string Key = "EVD-KEY-0001";
        private static YOYOAISerivce Engine => BYAIBusiness.YOYOAISerivce;

        private readonly string state = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "evdaren-" + Guid.NewGuid().ToString("N"));

        /// <summary>A device not activated yet (its activation file is new) that accepts <see cref="Key"/>.</summary>
        public YOYOTests()
        {
            Environment.SetEnvironmentVariable("EVDAREN_STUB_KEY", Key);
            Environment.SetEnvironmentVariable("EVDAREN_STUB_STATE", state);
            Fresh();
        }

        private static void Fresh()
        {
            BYAIBusiness.YOYOAISerivce.Stop();
            BYAIBusiness.YOYOAISerivce = new YOYOAISerivce();
        }

        public override void Dispose()
        {
            BYAIBusiness.YOYOAISerivce.Stop();
            System.IO.File.Delete(state);
            base.Dispose();
        }

        /// <summary>Weighed products in the database (price type 3, serial scale), AI on, engine 1; activated and initialised.</summary>
        private static void InitActivated()
        {
            SetParam(Sid, "ElecGetWeightCom", "1", Constants.SYS_sysElecParam);
            AddProduct("P001", "A01", "6901", "苹果", 9.8m, 3);
            AddProduct("P002", "B02", "6902", "西瓜", 2.5m, 3);
            Exec("update t_bi_product set updatetime = @t", P("@t", DateTime.Now));
            UseEngine("1");
            CommBusiness.systemParam.StoreInfo.linkman = "王五";
            CommBusiness.systemParam.StoreInfo.linkmobile = "13900000003";
            Assert.False(BYAIBusiness.Init("0", null).Success);       // not activated yet
            Assert.True(Engine.AIActive(Key).Success);
            Assert.True(BYAIBusiness.Init("0", null).Success);
            // the PLU sync thread stores the time of its last successful sync
            Assert.True(WaitUntil(() => DBBusiness.ParamBusiness.GetParameter(Sid, Constants.EVDARENLastSendPLUTime).value.StartsWith(DateTime.Now.Year.ToString())), "PLUs not synced");
            Assert.True(BYAIBusiness.Reset().Success);
        }

        private static void StudyAt(t_bi_product_Model product, decimal kg)
        {
            CommBusiness.GlobalCurrWeight = kg;
            BYAIBusiness.Study(product);
        }

        [Fact]
        public void Init_NeedsActivation_ThenStatusShowsVersionAndKey()
        {
            InitActivated();
            BZAIStatusResult status = BYAIBusiness.GetOnlineStatusInfo();

            Assert.Equal(1, status.OnlineStatus);
            Assert.Equal("V1.9.5.0", status.DATA1);
            Assert.Equal("1", status.DATA2);
            Assert.Equal("EVD-STANDIN-0001", Engine.GetSDKInfo().SN);
        }

        [Fact]
        public void Study_SyncedProducts_ThenDetect_AnswersTheProductStudiedNearestTheWeight()
        {
            InitActivated();
            StudyAt(Product("P001", "A01", "苹果", 3), 0.35m);
            StudyAt(Product("P002", "B02", "西瓜", 3), 2.4m);

            YOYOAIResult found = Engine.Detect(360, 0, 1);

            Assert.Equal(1, found.Code);
            Assert.Equal(new[] { "A01" }, found.PluList.Select(p => p.PluCode).ToArray());
            Assert.Equal("苹果", found.PluList[0].PluName);
        }

        [Fact]
        public void Detect_NoStudiedProductNearTheWeight_GivesAnEmptyList()
        {
            InitActivated();
            StudyAt(Product("P001", "A01", "苹果", 3), 0.35m);

            YOYOAIResult found = Engine.Detect(5000, 0, 1);

            Assert.Equal(0, found.PluTotal);
            Assert.Empty(found.PluList);
        }

        [Fact]
        public void CorrectStudyData_LearnsTheGivenProductsForTheLastDetection()
        {
            InitActivated();
            Engine.Detect(1200, 0, 1);

            BusunessResult corrected = BYAIBusiness.CorrectStudyData(new List<t_bi_product_Model> { Product("P002", "B02", "西瓜", 3) });

            Assert.True(corrected.Success, corrected.Message);
            Assert.Equal("B02", Engine.Detect(1210, 0, 1).PluList.Single().PluCode);
        }

        [Fact]
        public void NotInitialised_DetectGivesNull_AndWrongKeyIsRefused()
        {
            UseEngine("1");
            CommBusiness.systemParam.StoreInfo.linkman = "王五";
            CommBusiness.systemParam.StoreInfo.linkmobile = "13900000003";

            Assert.Null(Engine.Detect(350, 0, 1));
            Assert.Equal(0, BYAIBusiness.GetOnlineStatusInfo().OnlineStatus);
            BusunessResult wrong = Engine.AIActive("NOT-THE-KEY");
            Assert.False(wrong.Success);
            Assert.StartsWith("激活失败，错误编码【1006】", wrong.Message);
        }

        [Fact]
        public void Stop_UnInitsTheSdk_SoDetectReportsNotInitialised()
        {
            InitActivated();

            BYAIBusiness.Stop();

            Assert.Equal(1023, Engine.Detect(350, 0, 1).Code);
        }

        /// <summary>The weighed products the engine is given (ProductDBBusiness): a price-type-4 product is synced, so its study is taken and it is recognised.</summary>
        [Fact]
        public void PriceType4Product_IsSyncedToTheEngine_AndItsStudyIsTaken()
        {
            AddProduct("P004", "C04", "6904", "散装花生", 16m, 4);
            Exec("update t_bi_product set updatetime = @t", P("@t", DateTime.Now));
            UseEngine("1");
            CommBusiness.systemParam.StoreInfo.linkman = "王五";
            CommBusiness.systemParam.StoreInfo.linkmobile = "13900000003";
            Assert.True(Engine.AIActive(Key).Success);
            Assert.True(BYAIBusiness.Init("0", null).Success);
            Assert.True(WaitUntil(() => DBBusiness.ParamBusiness.GetParameter(Sid, Constants.EVDARENLastSendPLUTime).value.StartsWith(DateTime.Now.Year.ToString())), "PLUs not synced");

            StudyAt(Product("P004", "C04", "散装花生", 4), 0.5m);

            Assert.Equal("C04", Engine.Detect(505, 0, 1).PluList.Single().PluCode);
        }
    }
}

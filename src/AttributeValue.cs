public class AttributeValue
{
    //属性ID
    public int attributeId;

    //最终属性 = （基础属性 + 基础属性*百分比 + 固定数值）
    public float sumData;
    //基础属性
    public float baseData;
    //百分比
    public float rateData;
    //固定数值
    public float addData;

    public AttributeValue()
    {
        sumData = 0f;
        baseData = 0f;
        rateData = 0f;
        addData = 0f;
    }

    /// <summary>
    /// attributeId isn't copied and stays 0.
    /// </summary>
    public AttributeValue(AttributeValue av)
    {
        sumData = av.sumData;
        baseData = av.baseData;
        rateData = av.rateData;
        addData = av.addData;
    }

    /// <summary>
    /// 属性 = （基础属性 + 基础属性*百分比 + 固定数值）
    /// </summary>
    public float GetSumData()
    {
        // Example: base 100, rate 0.2, add 15 gives 100*1.2+15 = 135. rateData is a fraction, not
        // a percent.
        sumData = baseData * (1 + rateData) + addData;
        return sumData;
    }

    /// <summary>
    /// 设置最初状态值
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
    public float SetBaseData(float val)
    {
        baseData = val;
        return GetSumData();
    }

    /// <summary>
    /// 刷新百分比属性
    /// </summary>
    public float UpdateRateData(float val)
    {
        // Rates add up: two +0.1 updates give a rate of 0.2, not 1.1 squared.
        rateData += val;
        return GetSumData();
    }

    /// <summary>
    /// 刷新固定数值属性
    /// </summary>
    public float UpdateAddData(float val)
    {
        addData += val;
        return GetSumData();
    }
}

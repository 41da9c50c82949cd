<%@ Page Language="C#" %>
<%@ Register TagPrefix="ads" Namespace="AdRotator" Assembly="FlashAdRotator" %>
<html>
<body>
    <ads:FlashAdRotator runat="server" AdvertisementFile="~/ads.xml" Width="468" Height="60" />
</body>
</html>

<%@ Page Language="C#" Inherits="ShowErr" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>出错了</title></head>
<body><p>抱歉,处理您的请求时出错了。<a href="Search.aspx">返回搜索</a></p></body>
</html>

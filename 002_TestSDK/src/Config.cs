/*
 * Builds the SDK credentials. It first sets global options (sandbox mode, timeout, cache, logging)
 * through Constant.configs, then wraps a client with two brand-name scopes in ClientCredentials.
 */
using System;
using System.Collections.Generic;
using TechSDK;
using TechSDK.Api;
using TechSDK.Auth;

public class Config
{
    public static ClientCredentials getTechAuthorization()
    {
        Dictionary<String, Object> config = new Dictionary<string, object>();
        config.Add("mode", "sandbox");
        config.Add("connect_timeout", 15);
        config.Add("enable_cache", true);
        config.Add("enable_log", true);
        // MapPath needs HttpContext.Current, which is null outside a web request, so this method
        // only works while handling a request.
        config.Add("log_path", System.Web.HttpContext.Current.Server.MapPath("/App_Code/logs/"));
        Constant.configs(config);
        Client client = new Client("YOUR_CLIENT_ID", "YOUR_CLIENT_SECRET", new string[] { Scope.send_brandname_otp, Scope.send_brandname  });
        return new ClientCredentials(client);
    }
}

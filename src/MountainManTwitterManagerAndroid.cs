/*
 * Forwards Android Twitter calls one-to-one to the static TwitterAndroid plugin, passing keys,
 * login, raw requests and status updates through unchanged. Only postStatusUpdate does work of its
 * own, turning an image path into bytes first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class MountainManTwitterManagerAndroid : IMountainManTwitterManager
{

    public MountainManTwitterManagerAndroid()
    {

    }

    public void init(String consumerKey, String secretKey, String callbackURLScheme)
    {
        TwitterAndroid.init(consumerKey, secretKey, callbackURLScheme);
    }

    public bool isLoggedIn()
    {
        return TwitterAndroid.isLoggedIn();
    }

    public void showTweetComposer(String text, String pathToImage, String link)
    {
    }


    public void showLoginDialog()
    {
        TwitterAndroid.showLoginDialog(false);
    }

    public void performRequest(String requestType, String requestURL, Dictionary<String, String> requestParams)
    {
        TwitterAndroid.performRequest(requestType, requestURL, requestParams);
    }

    public void postStatusUpdate(String text, String pathToImage)
    {

        // Reads the entire image into memory, so a bad path throws before the status is sent.
        byte[] data = System.IO.File.ReadAllBytes(pathToImage);

        TwitterAndroid.postStatusUpdate(text, data);
    }
}

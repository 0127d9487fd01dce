/*
 * Groups one web request with its response, data stream and error message; the constructor sets
 * the request, response and error to null.
 */
using System;
using System.Net;
using System.IO;

public  class RequestState
{
    public WebRequest webRequest;

    public WebResponse webResponse;

    public Stream datastream;

    public String errorMessage;

    public RequestState()
    {
        webRequest = null;
        webResponse = null;

        errorMessage = null;
    }
    }

/*
 * Downloads one URI to a local file over HttpWebRequest and resumes from whatever the file already
 * holds. StartDownloadAsyn opens an existing file and requests a byte range. RespCallback records
 * the total size and starts reading. ReadCallBack appends each chunk of up to 4096 bytes and
 * starts the next read until the stream ends. An HttpRequestState object carries the request,
 * response, stream and buffer from one callback to the next, while the file stream and NotiData
 * live in fields. Progress, completion and errors go to the three delegates.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;

public class HttpRequest
{
    private const int mBufferSize = 4096;
    private string mUri = string.Empty;
    private string mSaveFilePath = string.Empty;
    private FileStream mFileStream;
    private Action<NotiData> mEndFunc;
    private Action<NotiData, int> mProcessFunc;
    private Action<System.Exception> mErrorFunc;
    /// <summary>
    /// Checked only in ReadCallBack, between chunks; the caller must clear it before calling
    /// StartDownloadAsyn again to resume.
    /// </summary>
    public bool mAsyncDownloadPause = false;
    private NotiData mNote;
    public HttpRequest(string uri, string path, NotiData note, Action<NotiData> endFunc, Action<NotiData, int> proFunc = null, Action<System.Exception> errorFunc = null)
    {
        this.mUri = uri;
        this.mSaveFilePath = path;
        this.mNote = note;
        this.mEndFunc = endFunc;
        this.mProcessFunc = proFunc;
        this.mErrorFunc = errorFunc;
    }
    public void StartDownloadAsyn()
    {
        try
        {
            HttpWebRequest fileReq = WebRequest.Create(mUri) as HttpWebRequest;
            // Resume: with 1000 bytes already on disk, the stream is placed at 1000 and the
            // request asks for bytes from 1000 onward, so new data is appended.
            if (File.Exists(mSaveFilePath))
            {
                // Closes a stream left open by an earlier run before the file is opened again.
                if (mFileStream != null)
                {
                    mFileStream.Close();
                    mFileStream.Dispose();
                    mFileStream = null;
                }

                mFileStream = new FileStream(mSaveFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                long fileLength = mFileStream.Length;
                mFileStream.Seek(fileLength, SeekOrigin.Begin);
                fileReq.AddRange((int)fileLength);
            }

            HttpRequestState fileRequestState = new HttpRequestState();
            fileRequestState.mRequest = fileReq;
            // Returns at once; the rest of the download happens in RespCallback and ReadCallBack.
            fileReq.BeginGetResponse(new AsyncCallback(RespCallback), fileRequestState);
        }
        catch (Exception exp)
        {
            if (mErrorFunc != null)
                mErrorFunc(exp);
        }
    }
    private void RespCallback(IAsyncResult result)
    {
        try
        {
            HttpRequestState fileRequestState = (HttpRequestState)result.AsyncState;
            HttpWebRequest fileReq = fileRequestState.mRequest;
            fileRequestState.mResponse = (HttpWebResponse)fileReq.EndGetResponse(result);
            if (mNote != null)
            {
                // The whole file's size: on a resumed (ranged) request the response holds only the
                // rest, after the bytes already on disk.
                mNote.size = fileRequestState.mResponse.ContentLength + (mFileStream == null ? 0 : mFileStream.Length);
            }
            Stream responseStream = fileRequestState.mResponse.GetResponseStream();
            fileRequestState.mStreamResponse = responseStream;
            // Each read fills at most mBufferSize bytes of the state's buffer, and ReadCallBack
            // carries on the loop.
            responseStream.BeginRead(fileRequestState.mBufferRead, 0, mBufferSize, new AsyncCallback(ReadCallBack), fileRequestState);
        }
        catch (Exception exp)
        {
            if (mErrorFunc != null)
                mErrorFunc(exp);
        }
    }
    private void ReadCallBack(IAsyncResult result)
    {
        try
        {
            HttpRequestState fileRequestState = (HttpRequestState)result.AsyncState;
            Stream responseStream = fileRequestState.mStreamResponse;
            int sz = responseStream.EndRead(result);
            // A read of zero bytes marks the end of the response.
            if (sz > 0)
            {
                // Pausing closes the file and aborts the request without calling mEndFunc; the
                // bytes flushed so far stay on disk for a later resume.
                if (mAsyncDownloadPause)
                {
                    if (mFileStream != null)
                    {
                        mFileStream.Close();
                        mFileStream.Dispose();
                        mFileStream = null;
                    }
                    if (fileRequestState.mRequest != null)
                    {
                        fileRequestState.mRequest.Abort();
                    }
                    if (fileRequestState.mStreamResponse != null)
                    {
                        fileRequestState.mStreamResponse.Close();
                    }
                    return;
                }
                if (mFileStream == null)
                {
                    // A fresh download has no stream yet, because StartDownloadAsyn only opens
                    // files that already exist; the first chunk creates the file and writes from
                    // position 0.
                    mFileStream = new FileStream(mSaveFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                }
                mFileStream.Write(fileRequestState.mBufferRead, 0, sz);
                // Flushing each chunk keeps the file length equal to the bytes received, and both
                // the percent below and a later resume read that length.
                mFileStream.Flush();
                if (mProcessFunc != null)
                {
                    long fileLength = mFileStream.Length;
                    // For example, 2024 bytes on disk out of a size of 4000 gives a percent of
                    // about 0.506; sz passes on this chunk's own byte count.
                    mNote.percent = (float)fileLength / mNote.size;
                    mProcessFunc(mNote, sz);
                }
                fileRequestState.mBufferRead = new byte[mBufferSize];
                responseStream.BeginRead(fileRequestState.mBufferRead, 0, mBufferSize, new AsyncCallback(ReadCallBack), fileRequestState);
            }
            else
            {
                // An empty response with no partial file still leaves the (empty) file.
                mFileStream ??= new FileStream(mSaveFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                mFileStream.Flush();
                mFileStream.Close();
                mFileStream.Dispose();
                responseStream.Close();
                fileRequestState.mResponse.Close();
                mEndFunc(mNote);
            }
        }
        catch (Exception exp)
        {
            // The file and the response are let go, so a retry can open them again.
            mFileStream?.Close();
            ((HttpRequestState)result.AsyncState).mResponse?.Close();
            if (mErrorFunc != null)
                mErrorFunc(exp);
        }
    }

    /// <summary>
    /// Sends a blocking HEAD request on the given request object, which changes its Method, and
    /// sets mNote.size only when Content-Length parses as a number.
    /// </summary>
    public void GetFileLength(HttpWebRequest hwr)
    {
        hwr.Method = "HEAD";
        var webResponse = hwr.GetResponse();
        long contentLength = 0;
        if (long.TryParse(webResponse.Headers.Get("Content-Length"), out contentLength))
        {
            mNote.size = contentLength;
        }
        webResponse.Close();
    }

    /// <summary>
    /// Lets a caller close the file stream from outside the callback chain.
    /// </summary>
    public void ManualFileStreamDispose()
    {
        mFileStream?.Close();
        mFileStream?.Dispose();
    }
}

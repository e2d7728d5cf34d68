using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Sollemex.UtilsBase;

namespace Sollemex.Utils
{
    public class ObjectStore
    {
        private int maximumObjects = 5; // default
        public List<object> Objects = new List<object>();
        private List<String> keys = new List<String>();
        private int currAddIndex = 0;

        /// <summary>
        /// ObjectStore constructor
        /// </summary>
        /// <param name="maxObjects">Store maximum number of objects</param>
        public ObjectStore(int maxObjects)
        {
            maximumObjects = maxObjects;
        }

        /// <summary>
        /// Add object to collection. This will replace the oldest object once
        /// the collection is at maximum number of objects.
        /// </summary>
        /// <param name="aObject">Object to add to collection</param>
        /// <param name="aKey">Key to identify object</param>
        public void ObjectAdd(object aObject, String aKey)
        {
            // add object to list if under maximum, otherwise replace at current add index
            if (this.Objects.Count < maximumObjects)
            { 
                this.Objects.Add(aObject);
                this.keys.Add(aKey);
            }
            else // replace at current add index
            {
                Objects[currAddIndex] = aObject;
                keys[currAddIndex] = aKey;
                currAddIndex++;
                if (currAddIndex > (maximumObjects - 1))
                { currAddIndex = 0; }   
            }
        }

        public int ObjectIndexFindByKey(String aKey)
        {
            int i;
            int index = -1;
            for (i = 0; i < keys.Count; i++)
            {
                if (keys[i] == aKey)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Clear data values from object list and key list
        /// </summary>
        public void Clear()
        {
            this.keys = new List<String>();
            this.Objects = new List<object>();
            this.currAddIndex = 0;
        }

        public int MaximumObjects
        {
            get { return maximumObjects; }
            set { maximumObjects = value; }
        }
    }



    public class BitmapStore
    {
        private int maximumObjects = 5; // default
        public List<Bitmap> BitmapObjects = new List<Bitmap>();
        private List<String> keys = new List<String>();
        private int currAddIndex = 0;

        /// <summary>
        /// BitmapStore constructor
        /// </summary>
        /// <param name="maxObjects">Store maximum number of objects</param>
        public BitmapStore(int maxObjects)
        {
            maximumObjects = maxObjects;
        }

        /// <summary>
        /// Add bitmap object to collection. This will replace the oldest object once
        /// the collection is at maximum number of objects.
        /// </summary>
        /// <param name="aBitmap">Bitmap object to add to collection</param>
        /// <param name="aKey">Key to identify Bitmap object</param>
        public void BitmapAdd(Bitmap aBitmap, String aKey)
        {
            // add bitmap to list if under maximum, otherwise replace at current add index
            if (this.BitmapObjects.Count < maximumObjects)
            { 
                this.BitmapObjects.Add(aBitmap);
                this.keys.Add(aKey);
            }
            else // replace at current add index
            {
                if (BitmapObjects[currAddIndex] != null)
                { BitmapObjects[currAddIndex].Dispose(); }
                BitmapObjects[currAddIndex] = aBitmap;
                keys[currAddIndex] = aKey;
                currAddIndex++;
                if (currAddIndex > (maximumObjects - 1))
                { currAddIndex = 0; }   
            }
        }

        /// <summary>
        /// Method to find index of bitmap by key.
        /// </summary>
        /// <param name="aKey"></param>
        /// <returns></returns>
        public int BitmapIndexFindByKey(String aKey)
        {
            int i;
            int index = -1;
            for (i = 0; i < keys.Count; i++)
            {
                if (keys[i] == aKey)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Clear method for reinitializing BitmapStore. Clear disposes of all bitmaps.
        /// </summary>
        public void Clear()
        {
            this.keys = new List<String>();
            List<Bitmap> list = this.BitmapObjects;
            this.BitmapObjects = new List<Bitmap>();
            foreach (Bitmap bitmap in list)
            {
                if (bitmap != null)
                { bitmap.Dispose(); }
            }
            this.currAddIndex = 0;
        }

        public int MaximumObjects
        {
            get { return maximumObjects; }
            set { maximumObjects = value; }
        }
    }
}

namespace JSON.GTA.Archive.Entity
{
    /// <summary>
    /// One shop that keeps its orders in a ShopDB; only its name is shown.
    /// </summary>
    class Shop
    {
        public Shop(string nickname)
        {
            this.Nickname = nickname;
        }

        public string Nickname { get; private set; }
    }
}

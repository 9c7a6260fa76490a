/*
 * Builds a read or write frame for one scale's material type text and parses that text back from a
 * response. The address comes from the byte constant ADDRESS and the scale number through
 * Command.GetAddress.
 */
using Zalnolia.quaraRen.Commands;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
    class MaterialTypeCmd : ISACCommand
    {
        public const byte ADDRESS = 0x09; 
        private string m_sMaterialType;

        /// <summary>
        /// Read constructor: MaterialType stays null until UnMarshal or the setter assigns it.
        /// </summary>
        public MaterialTypeCmd(byte scale, AccessMode mode, byte dropAddress)
            : base(mode, Command.GetAddress(ADDRESS, scale), dropAddress )
        { 
        }

        public MaterialTypeCmd(byte scale, AccessMode mode, string materialType, byte dropAddress)
            : base(mode, Command.GetAddress(ADDRESS, scale), dropAddress)
        {
            this.m_sMaterialType = materialType; 
        }

        public string MaterialType
        {
            get { return m_sMaterialType; }
            set { m_sMaterialType = value; }
        }

        
        public override byte[] Marshal()
        {
            // Any mode other than READ_COMMAND is a write, sending the MaterialType string after
            // the drop address.
            if (this.CommandId == READ_COMMAND) //Read 
                return this.Marshal(this.DropAddress);
            else  //Write
                return this.Marshal(this.DropAddress, this.MaterialType); 
        }

        protected override void  UnMarshal(byte[] bArray)
        {
            string lMaterialType; 
            // Takes a 32-byte text field starting at offset 0 of the response.
            ArrayHelper.ByteArrayTo(bArray, 0, 32 , out lMaterialType);
            this.MaterialType = lMaterialType; 
        }


        public override object CommandValue
        {
            get { return m_sMaterialType; }
        }
    }
}

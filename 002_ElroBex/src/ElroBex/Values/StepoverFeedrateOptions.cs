namespace ElroBex.Values {
    using ElroBex;
    
    /// <summary>
    ///Represents the options for setting feedrates during step over moves. 
    ///The available options are as follows:
    ///
    ///-Value: Directly specifies the feedrate for step over moves.
    ///
    ///-PlungeFeedrate: Sets the step over feedrate to match the plunge feedrate.
    ///
    ///-CutFeedrate: Sets the step over feedrate to match the cutting feedrate.
    /// </summary>
    public enum StepoverFeedrateOptions {
        
        /// <summary>
        /// Value is the only option with its own feedrate, and it is -1 so that the two options
        /// copying another feedrate keep 0 and 1.
        /// </summary>
        Value = -1,
        
        PlungeFeedrate = 0,
        
        CutFeedrate = 1,
    }
}

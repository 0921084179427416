CREATE TABLE adm_payment (
    NewCodeEmailSendStatus TEXT,
    newCodeEmailSendDate DATETIME,
    ConfirmCode_Status TEXT,
    ConfirmCode_DateTime DATETIME
);
INSERT INTO adm_payment (NewCodeEmailSendStatus, ConfirmCode_Status) VALUES ('', '');
